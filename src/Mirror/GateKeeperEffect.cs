/*
 * Captures the rendered screen at the end of the current frame, spawns the gatekeeper prefab under
 * this object and then calls back. StopEffect cancels a pending capture and removes the spawned
 * effect.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

namespace Mirror
{
	public partial class GateKeeperEffect : MonoBehaviour
	{
		public void RunGateKeeper(Action callback)
		{
			this.endCallback = callback;
			base.StartCoroutine(this.ScreenShot());
		}

		public void RunGateKeeper(Texture2D tex2D, Action callback)
		{
			// The texture stored here is replaced by the screen capture once the frame ends.
			this.breakTexture = tex2D;
			this.RunGateKeeper(callback);
		}

		private IEnumerator ScreenShot()
		{
			yield return new WaitForEndOfFrame();
			// The finished frame is the picture the break effect shatters; the callback follows.
			this.breakTexture = ScreenCapture.CaptureScreenshotAsTexture();
			this.effect = Instantiate(this.gateKeeperPrefab, base.transform);
			this.endCallback?.Invoke();
			yield break;
		}

		/// <summary>
		/// The gatekeeper alert's effect: the screen breaks.
		/// </summary>
		public void PlayEffect()
		{
			this.RunGateKeeper(null);
		}

		public void StopEffect()
		{
			base.StopAllCoroutines();
			// Only the most recent effect is tracked, since each run overwrites this field.
			if (this.effect != null)
			{
				Destroy(this.effect);
			}
		}

		private GameObject effect;

		[SerializeField]
		private GameObject gateKeeperPrefab;

		[SerializeField]
		private Texture2D breakTexture;

		private Action endCallback;
	}
}
