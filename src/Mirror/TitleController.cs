/*
 * Runs the title screen's intro. On start it logs the title funnel event and starts two coroutines
 * together. One places the skull, then the guarding Memoria, whose finished guard animation starts
 * a chain of four key-effect animations, each begun from the previous one's Complete callback. The
 * other repeats a 13-second forward-attack cycle while anim_forward_status holds: a skin swap,
 * sorting, iTween moves and a timed chain of background jumps. When the cycle ends, it stops the
 * looping SE and sends the keyboard to the back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;
using TMPro;
using CleverCrow.Fluid.FSMs;
using DG.Tweening;
using WelriRio;
using Firebase.Analytics;
using Garvovia;

namespace Mirror {
	public partial class TitleController : MonoBehaviour
	{
		public Spine.Unity.SkeletonAnimation skullAnim;

		public Spine.Unity.SkeletonAnimation memoriaAnim;

		public Spine.Unity.SkeletonAnimation memoriaKeyEffect;

		public GameObject bg;

		public string memoria_skin_name;

		public string memoria_key_skin_name;

		public string skull_skin_name;

		/// <summary>
		/// Loop flag for ActionUpForward, checked once per 13-second cycle, so clearing it ends the
		/// loop only after the current wait.
		/// </summary>
		private bool anim_forward_status;

		/// <summary>
		/// The title's animation runs from the scene's start; the forward attack repeats while
		/// anim_forward_status holds.
		/// </summary>
		private void Start ()
		{
			LogManager.Instance.LogEventTutorialFunnel (EnumDict.TutorialFunnelType.ShowTitle);
			// Set before either coroutine starts, so the forward loop's first check passes.
			anim_forward_status = true;
			StartCoroutine (DelayCheckAction ());
			StartCoroutine (ActionUpForward ());
		}

		#region animation

		private IEnumerator DelayCheckAction ()
		{
			// The skull appears after 0.1 s and Memoria 0.3 s later, both on the Front layer, with
			// Memoria one order higher (4 over 3).
			yield return new WaitForSeconds (0.1f);

			skullAnim.gameObject.transform.localPosition = new Vector3 (1.5f, -0.55f, 0.0f);
			skullAnim.gameObject.SetActive (true);
			skullAnim.timeScale = 1f;

			skullAnim.AnimationState.SetAnimation (0, "idle", false);
			skullAnim.GetComponent<MeshRenderer> ().sortingLayerName = "Front";
			skullAnim.GetComponent<MeshRenderer> ().sortingOrder = 3;

			yield return new WaitForSeconds (0.3f);

			memoriaAnim.transform.localPosition = new Vector3 (0.6f, -0.55f, 0.0f);

			memoriaAnim.clearStateCallbacksEvenIfDispose = true;
			memoriaAnim.skeleton.SetSkin (memoria_skin_name);			// ガードアニメーション
			memoriaAnim.GetComponent<MeshRenderer> ().sortingLayerName = "Front";
			memoriaAnim.GetComponent<MeshRenderer> ().sortingOrder = 4;
			memoriaAnim.timeScale = 1.0f;

			// Non-looping, so Complete fires once and starts the key-effect chain.
			memoriaAnim.AnimationState.SetAnimation (0, "guard_bgsp", false).Complete += MemoriaKeyEffect_Complete;
		}

		private void MemoriaKeyEffect_Complete (Spine.TrackEntry trackEntry)
		{
			memoriaKeyEffect.gameObject.transform.localPosition = new Vector3 (0.6f, -0.55f, 0.0f);
			memoriaKeyEffect.gameObject.SetActive (true);
			memoriaKeyEffect.clearStateCallbacksEvenIfDispose = true;

			memoriaKeyEffect.skeleton.SetSkin (memoria_key_skin_name);
			memoriaKeyEffect.GetComponent<MeshRenderer> ().sortingLayerName = "Front";
			memoriaKeyEffect.GetComponent<MeshRenderer> ().sortingOrder = 3;
			// The first three effects play at 0.35 speed; MemoriaKeyEffect4_Complete restores 1.0
			// for the last.
			memoriaKeyEffect.timeScale = 0.35f;

			// Each step adds its handler to the new track entry, so effect, effect2, effect3 and
			// effect4 play in order. effect4 gets no handler and ends the chain.
			memoriaKeyEffect.state.SetAnimation (0, "effect", false).Complete += MemoriaKeyEffect2_Complete;
		}

		private void MemoriaKeyEffect2_Complete (Spine.TrackEntry trackEntry)
		{
			memoriaKeyEffect.state.SetAnimation (0, "effect2", false).Complete += MemoriaKeyEffect3_Complete;
		}

		private void MemoriaKeyEffect3_Complete (Spine.TrackEntry trackEntry)
		{
			memoriaKeyEffect.state.SetAnimation (0, "effect3", false).Complete += MemoriaKeyEffect4_Complete;
		}

		private void MemoriaKeyEffect4_Complete (Spine.TrackEntry trackEntry)
		{
			memoriaKeyEffect.timeScale = 1.0f;
			memoriaKeyEffect.state.SetAnimation (0, "effect4", false);
		}

		private IEnumerator ActionUpForward ()
		{
			while (anim_forward_status) {
				skullAnim.timeScale = 0.2f;
				skullAnim.gameObject.transform.localPosition = new Vector3 (1.7f, -0.55f, 0.0f);

				// 前進エフェクトの表示
				UpperBackgroundAdapter.instance.ForwardWait (2f);

				// Skin変更
				skullAnim.clearStateCallbacksEvenIfDispose = true;
				skullAnim.skeleton.SetSkin (skull_skin_name);
				// Clearing the tracks after the skin change drops whatever was playing before idle
				// and attack are set.
				skullAnim.AnimationState.ClearTracks ();
				// After Utils.SetSorting, the skull's order is forced back to 3.
				Utils.SetSorting (memoriaAnim, skullAnim);
				skullAnim.GetComponent<MeshRenderer> ().sortingOrder = 3;

				skullAnim.AnimationState.SetAnimation (0, "idle", false);

				// スカルの前に立って打ってくるエフェクトの表示
				skullAnim.gameObject.transform.localPosition = new Vector3 (0.7f, -0.55f, 0.0f);

				// Skull and background both move over 12 s, leaving 1 s of the 13 s wait before
				// the next cycle restarts them.
				iTween.MoveTo (skullAnim.gameObject, iTween.Hash ("position", new Vector3 (0.4f, -0.65f, 0.0f), "time", 12.0f));

				iTween.MoveTo (bg.gameObject, iTween.Hash ("position", new Vector3 (-1.0f, 0.5f, -3.0f), "time", 12.0f));

				// Three nested 0.4 s delays jump the background at about 0.4, 0.8 and 1.2 s into
				// the cycle. The false argument makes them follow Time.timeScale, and
				// SetTarget(this) lets DOTween find or kill them by this controller.
				var targetPoint = DOVirtual.DelayedCall (0.4f, () => {
					bg.gameObject.transform.position = new Vector3 (1.1f, -0.5f, 2.0f);

					var targetPoint2 = DOVirtual.DelayedCall (0.4f, () => {
						bg.gameObject.transform.position = new Vector3 (1.3f, 0.7f, 2.0f);

						var targetPoint3 = DOVirtual.DelayedCall (0.4f, () => {
							bg.gameObject.transform.position = new Vector3 (3.3f, -0.5f, 2.0f);

						}, false);
						targetPoint3.SetTarget (this);

					}, false);
					targetPoint2.SetTarget (this);

				}, false);
				targetPoint.SetTarget (this);

				// 画面を攻撃しているアニメーション
				skullAnim.timeScale = 1.0f;
				skullAnim.skeleton.SetSkin ("1st");

				// The attack loops for the rest of the cycle.
				skullAnim.AnimationState.SetAnimation (0, "atk01", true);

				yield return new WaitForSeconds (13.0f);
			}

			// Reached only after anim_forward_status becomes false.
			SoundManager.Instance.StopLoopingSE ();
			KeyboardController.instance.KeyboardMoveToBack ();
		}

		#endregion
	}
}
