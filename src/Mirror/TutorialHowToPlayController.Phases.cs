/*
 * Sets up the scene for each step of the how-to-play tutorial. Every phase coroutine waits half a
 * second, records its step in pattern and arranges the characters. Memoria's pose is set through
 * PlayMemory, the skull is hidden from phase 2 on, and keyChan is shown with its own skin,
 * position, speed and animation while the speech balloon text changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using TMPro;
using DG.Tweening;

using UnityEngine.UI;
using Garvovia;

namespace Mirror {
	public partial class TutorialHowToPlayController : TutorialBaseController
	{
		public Spine.Unity.SkeletonAnimation skull;

		public Spine.Unity.SkeletonAnimation keyChan;

		public Spine.Unity.SkeletonAnimation memoriaKey;

		public TextMeshProUGUI tc_speachBallB;

		/// <summary>
		/// Hidden 2.1 s into phase 2.
		/// </summary>
		public GameObject obsessiveEffect;

		/// <summary>
		/// Number of the current tutorial phase, set to 2, 3 or 4 by the phases that change it.
		/// </summary>
		private int pattern;

		/// <summary>
		/// Plays Memoria's animation of the given number.
		/// </summary>
		private void PlayMemory(int animationNumber)
		{
		}

		#region animation

		IEnumerator IeTutorialPhase1 ()
		{
			yield return new WaitForSeconds (0.5f);

			// ガードしているアニメーション
			PlayMemory (4);			// じっと
		}

		IEnumerator IeTutorialPhase2 ()
		{
			yield return new WaitForSeconds (0.5f);

			// メモリちゃん基本アニメーション
			PlayMemory (5);			// じっとするアニメーション

			// 力を持ったアニメーション
			skull.skeleton.SetSkin ("2nd");
			// The skull is given its skin, sorting and looping here and then hidden below; these
			// settings stay on it while it is inactive.
			skull.GetComponent<MeshRenderer> ().sortingLayerName = "Default";
			skull.GetComponent<MeshRenderer> ().sortingOrder = 1;
			skull.loop = true;

			tc_speachBallB.text = "圭ちゃん";

			pattern = 2;
			skull.gameObject.SetActive (false);					// 敵

			// 圭ちゃんが出てくるアニメーション
			keyChan.gameObject.SetActive (true);
			keyChan.clearStateCallbacksEvenIfDispose = true;
			// Clearing keyChan's tracks before the skin change drops any animation left from an
			// earlier phase.
			keyChan.AnimationState.ClearTracks ();
			keyChan.timeScale = 1.0f;

			keyChan.skeleton.SetSkin ("3rd");
			// Sorting is taken against memoriaKey, then the order is forced to 4.
			Utils.SetSorting (memoriaKey, keyChan);

			keyChan.GetComponent<MeshRenderer> ().sortingOrder = 4;
			keyChan.gameObject.transform.position = new Vector3 (2.0f, -0.55f, 0.0f);
			keyChan.timeScale = 1f;

			keyChan.AnimationState.SetAnimation (0, "idle", false);

			// obsessiveEffect is hidden only after keyChan's idle has run for 2.1 s.
			yield return new WaitForSeconds (2.1f);

			obsessiveEffect.gameObject.SetActive (false);		// こだわりのエフェクトを非表示
		}

		IEnumerator IeTutorialPhase3 ()
		{
			yield return new WaitForSeconds (0.5f);

			// ガードしているアニメーション　ドッヂしているアニメーション
			PlayMemory(5);			// じっとするアニメーション

			// 3パターン目 （力を持ったアニメーション）
			tc_speachBallB.text = "怖そう・・・";

			pattern = 3;
			skull.gameObject.SetActive (false);					// 敵

			// 圭ちゃんが出てくるアニメーション
			keyChan.gameObject.SetActive (true);
			keyChan.gameObject.transform.position = new Vector3 (1.5f, -0.05f, 0.0f);
			keyChan.clearStateCallbacksEvenIfDispose = true;

			keyChan.skeleton.SetSkin ("4th");
			Utils.SetSorting (memoriaKey, keyChan);

			keyChan.GetComponent<MeshRenderer> ().sortingOrder = 4;
			// At 0.1 speed the single atk01 plays ten times slower while iTween slides keyChan
			// over 8 s.
			keyChan.timeScale = 0.1f;

			keyChan.AnimationState.SetAnimation (0, "atk01", false);

			// The Vector2 target sets z to 0.
			iTween.MoveTo (keyChan.gameObject, iTween.Hash ("position", new Vector2 (2.5f, -0.55f), "easetype", iTween.EaseType.easeInOutSine, "time", 8.0f));
			yield return null;
		}

		IEnumerator IeTutorialPhase4 ()
		{
			yield return new WaitForSeconds (0.5f);

			pattern = 4;
			skull.gameObject.SetActive (false);					// 敵

			// Phase 4 keeps keyChan's skin and sorting from earlier phases and changes only
			// position, speed and animation.
			keyChan.gameObject.SetActive (true);
			keyChan.gameObject.transform.position = new Vector3 (2.0f, -0.55f, 0.0f);
			keyChan.timeScale = 0.1f;

			keyChan.AnimationState.SetAnimation (0, "atk01", false);

			tc_speachBallB.text = "動いている";
			// Shakes only along x, by 0.05, for 11 s.
			iTween.ShakePosition (keyChan.gameObject, iTween.Hash ("x", 0.05f, "time", 11.0f));

			pattern = 4;
		}

		#endregion
	}
}
