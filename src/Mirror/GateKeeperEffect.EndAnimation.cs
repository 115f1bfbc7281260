/*
 * Closes the open profile or scenario window. An optional scroll-opening step brings openSprings
 * to the front and loads the scenario. A shared close coroutine then slides the view away, plays
 * the profile and scenario tweens forward, waits for them, and drops openSprings back to its
 * normal canvas order. A local-push variant closes the same way and then starts the local-push and
 * sound coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Mirror;
using Garvovia;

namespace Mirror {
	public partial class GateKeeperEffect : MonoBehaviour
	{
		#region animation

		public void EndAnimation (bool isOpenHaiku, int id)
		{
			// With isOpenHaiku the scroll is shown and scenarioView is closed. Otherwise the
			// parameterless overload closes profileView, and id is not used.
			if (isOpenHaiku) {
				StartCoroutine (IEOpenHaiku (fadeindamy, id));
				return;
			}

			EndAnimation ();
		}

		/// <summary>
		/// 開いている画面を閉じアニメーションの処理
		/// </summary>
		public void EndAnimation ()
		{
			// ほったらかし中のアニメーション停止
			gameController.uiManager.ActiceStopped ();
			// The idle animation stops and the background animation is set before the close
			// coroutine starts.
			gameController.uiManager.SetActiveBGAnimation ();

			StartCoroutine (IEEndAnimation (gameController.profileView));
		}

		/// <summary>
		/// 開いている画面を閉じ、ローカルプッシュを開くアニメーションの処理
		/// </summary>
		/// <param name="id">Identifier.</param>
		public void EndLocalPushAfter (int id)
		{
			switchingHandle = StartCoroutine (IEEndLocalPush (profileViewLocalPush, id));
		}

		#endregion

		#region Animation

		IEnumerator IEOpenHaiku (GameObject fadeindamy, int id)
		{
			fadeindamy.SetActive (false);

			//巻物を表示
			gameController.openSprings.SetActive (true);
			// Full alpha, plus overrideSorting with order 1, keeps the scroll drawn above the
			// closing window until IEEndAnimation resets it.
			gameController.openSprings.GetComponent<CanvasGroup> ().alpha = 1;

			//Canvas層を揃える
			gameController.openSprings.GetComponent<Canvas> ().overrideSorting = true;
			gameController.openSprings.GetComponent<Canvas> ().sortingOrder = 1;
			// The null-conditional call skips loading when no handler is set.
			gameController.uiManager.LoadScenarioCondition?.Invoke (id);


			switchingHandle = StartCoroutine (IEEndAnimation (gameController.scenarioView));
			yield break;
		}

		IEnumerator IEEndAnimation (GameObject closeView)
		{
			// fadein is destroyed at the start of every close.
			Destroy (fadein);

			// 手前の画面を残り、空の巻物を見せる
			closeView.transform.DOLocalMove (PROF_VIEW_END_POS, TRANS_SECOND);


			//Scenario window to Local Push
			gameController.profile.DOPlayForward ();
			gameController.scenario.DOPlayForward ();

			// The canvas order is restored only after this wait, so the scroll stays on top while
			// the view slides away.
			yield return new WaitForSeconds (TWEENEND_SEC);

			//Canvas層を揃える
			gameController.openSprings.GetComponent<Canvas> ().overrideSorting = false;
			gameController.openSprings.GetComponent<Canvas> ().sortingOrder = 0;
			gameController.uiManager.UpdateTreasureBox ();

			// Leaves scrollerView's image transparent white after the close.
			scrollerView.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		}

		IEnumerator IEEndLocalPush (GameObject closeView, int id)
		{
			// Unlike IEEndAnimation, only the profile tween is played forward here.
			Destroy (fadein);

			//Scenario window to Local Push
			gameController.profile.DOPlayForward ();

			// 手前の画面を残り、空の巻物を見せる
			closeView.transform.DOLocalMove (PROF_VIEW_END_POS, TRANS_SECOND);

			yield return new WaitForSeconds (TWEENEND_SEC);

			//Canvas層を揃える
			gameController.openSprings.GetComponent<Canvas> ().overrideSorting = false;
			gameController.openSprings.GetComponent<Canvas> ().sortingOrder = 0;
			gameController.uiManager.UpdateTreasureBox ();

			// switchingHandle is reassigned on the next line, so it ends up holding
			// ReflushSoundPlay; both coroutines run at once.
			switchingHandle = StartCoroutine (OpenLocalPush (id));
			switchingHandle = StartCoroutine (ReflushSoundPlay ());
		}

		#endregion

		#region scenario

		// The scenario screen this part animates.
		private GameController gameController;
		private GameObject fadeindamy;
		private GameObject fadein;
		private GameObject profileViewLocalPush;
		private GameObject scrollerView;
		private Vector3 PROF_VIEW_END_POS;
		private float TRANS_SECOND;
		private float TWEENEND_SEC;
		/// <summary>
		/// Handle of the last coroutine started here, overwritten on each start.
		/// </summary>
		private Coroutine switchingHandle;

		IEnumerator OpenLocalPush (int id)
		{
			yield break;
		}

		IEnumerator ReflushSoundPlay ()
		{
			yield break;
		}

		#endregion
	}
}
