/*
 * Runs the scenario screen's pause and resume cycle. A pause shows the scroll's dialogue and
 * scenario text, stops the background and music, and builds a display caption. A resume restores
 * music, the character's idle loop and the background scroll, then hands off to the behaviour and
 * delay-check steps. PlayInteoralAnimation is a longer pause: it fades the character out and plays
 * a break animation at a per-scroll position, and only when that animation completes does it run
 * the normal pause. Both paths read shared fields such as scenarioId, isPlayingSE and captionText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using WelriRio;
using Mirror;
using TMPro;
using CleverCrow.Fluid.FSMs;
using DG.Tweening;
using Garvovia;

namespace Mirror
{
	public partial class  GameController : MonoBehaviour
	{
		#region animation

		//アニメーションを止め、巻物の番号に応じたテキストを表示する
		private IEnumerator StopCharactorAnimation (int id)
		{
			hotTalk.gameObject.SetActive (true);
			// The dialogue comes from the scroll id, so the same id must be valid for DataManager,
			// the scenario text and the caption below.
			hotTalk.GetComponent<TMP_Text> ().text = DataManager.GetScrollDialogue (id);


			// キャラクター・背景を動かす仕組み
			uiManager.IsActiveBGAction (false);

			// 見出し・メインテキストの表示
			uiManager.ActiveScenarioText (id);
			// The half-second wait lets the scenario text start before the caption is built and
			// the BGM stops.
			yield return new WaitForSeconds (0.5f);

			// Each Replace runs on the previous result. The two-character sequence backslash-n
			// becomes a real line break, so a caption stored on one line can show as several.
			captionText = id.GetLocalizationCaption ().Replace ("一", "-");
			captionText = captionText.Replace ("二", "=");
			captionText = captionText.Replace ("三", "≡");
			captionText = captionText.Replace ("\\n", "\n");
			captionText = captionText.Replace ("＿", "_");

			//HotTalker備考欄出現 閉じるまでは、選択できない
			AudioManager.Instance.StopBGM ();

			isScenarioSelected = false;
			ActiveIconButtonTalkEnter ();

			uiManager.StopCounterBlink ();
		}

		/// <summary>
		/// アニメーションを再開させる
		/// </summary>
		/// <returns></returns>
		private IEnumerator ResumeCharactorAnimation ()
		{
			// The BGM restarts first, so music is already playing while the character fades back
			// in and the background moves.
			AudioManager.Instance.PlayBGM (audio_clip_BGM, false, 0.3f, true);

			// Replaces the scroll dialogue shown during the pause with the default note text.
			hotTalk.GetComponent<TMP_Text> ().text = TextDefine.GAME_NOTE_DEFAULT;

			ResumeCharactorFirstCallback ();

			ResumeScreenFirstCallback ();

			yield return null;
		}

		private void ResumeCharactorFirstCallback ()
		{
			// キャラクターを表示
			charactor.gameObject.transform.DOLocalMove (CHARACTOR_STOP_DIRECTION, 2.0f);

			// The material fade takes 1 s while the move takes 2 s, so the character is fully
			// opaque halfway through its slide. Setting color to white at once resets the
			// transparent black left by PlayInteoralAnimation.
			charactor.GetComponent<MeshRenderer> ().material.DOFade (1.0f, 1.0f);
			charactor.color = new Color (1, 1, 1, 1);

			charactor.AnimationState.TimeScale = 1.0f;
			// IDLE_INDEXER is turned into its decimal string to name the Spine animation, which
			// loops on track 0.
			charactor.AnimationState.SetAnimation (0, IDLE_INDEXER.ToString (), true);

			charactor.state.Event += OnSpineEventCharactor;


			// Scenario 1 with SE playing uses clip key "0"; otherwise the key is the scenario id.
			// A missing key leaves seClip null.
			int seIndex = isPlayingSE && scenarioId == 1 ? 0 : scenarioId;
			// Example: with isPlayingSE true and scenarioId 1 the key is "0". With isPlayingSE
			// false and scenarioId 1 it is "1". With scenarioId 3 it is "3" whatever isPlayingSE
			// is.
			audioMap.TryGetValue (seIndex.ToString (), out seClip);
			AudioManager.Instance.PlaySE (seClip, false, Vector3.zero);
		}

		private void ResumeScreenFirstCallback ()
		{
			// Two chained moves: 5 s to x = 2 with cubic easing, then 20 s to bgStopPositionX. The
			// SE is stopped between them, so it lasts at most the first 5 s.
			bg.gameObject.transform.DOMove (new Vector3 (2f, 0, 0), 5f)
				.SetEase (Ease.InOutCubic)
				.OnComplete (() => {
					AudioManager.Instance.StopSE ();

					bg.gameObject.transform.DOMove (new Vector3 (bgStopPositionX, 0, 0), 20f)
						.OnComplete (() => {
							// 任意の場所で一時停止
							var interval_sec = isPlayingSE && scenarioId == 1 ? 12.0f : 32.0f;		// 巻物ごとのSEの終了秒数

							// The interval is 12 s only for scenario 1 while isPlayingSE holds,
							// and 32 s otherwise. It is passed unchanged to both init steps, which
							// run about 25 s after the resume, once both moves finish.
							InitUIBehaviorProcess (interval_sec);
							InitCommonBehaviorProcess (interval_sec);

							// The extra time is SE_EXTRA_TIME only while isPlayingSE holds, else
							// 0.
							DelayCheckAction (M_ACTION_CHECK_INTERVAL, isPlayingSE ? SE_EXTRA_TIME : 0);
						});
				});


			// Background action restarts at once, not after the tweens. Each iTween object below
			// is resumed only when it holds a tween of that type.
			uiManager.IsActiveBGAction (true);

			// アニメーションが止まっていたら再開
			if (iTween.Count (scenarioTextMoveObject, "MoveTo") > 0)
				iTween.Resume (scenarioTextMoveObject);

			if (iTween.Count (scenarioTextShakeObject, "ShakeScale") > 0)
				iTween.Resume (scenarioTextShakeObject);

			if (iTween.Count (iconMoveObject, "MoveTo") > 0)
				iTween.Resume (iconMoveObject);
		}

		/// <summary>
		/// NGグッズの隕石演出(破壊演出が見たいため一時停止をしない)
		/// </summary>
		/// <returns>The interoral animation.</returns>
		/// <param name="scrollId">Scroll identifier.</param>
		IEnumerator PlayInteoralAnimation (int scrollId)
		{
			//巻物の背景停止アニメーション(止める演出が欲しいため)
			hotTalk.gameObject.SetActive (true);
			// Opens like StopCharactorAnimation, but the BGM keeps playing, and the background is
			// stopped before the character vanishes.
			hotTalk.GetComponent<TMP_Text> ().text = DataManager.GetScrollDialogue (scrollId);

			uiManager.IsActiveBGAction (false);

			isScenarioSelected = false;
			ActiveIconButtonTalkEnter ();

			yield return new WaitForSeconds (2f);

			//キャラクタを消す
			Color shown = charactor.color;
			// t rises by twice the frame time, so the fade from the current colour to transparent
			// black takes about 0.5 s. The assignment after the loop pins the colour at zero,
			// since t stops just short of 1.
			for (float t = 0f; t < 1f; t += Time.deltaTime * 2f) {
				charactor.color = Color.Lerp (shown, new Color (0, 0, 0, 0), t);
				yield return null;
			}
			charactor.color = new Color (0, 0, 0, 0);

			yield return new WaitForSeconds (2f);

			//隕石が降って部屋が割れる演出
			uiManager.bgHallAnim.SetActive (true);
			// Positions are indexed from zero while scroll ids start at 1: scrollId 1 uses
			// ShardGoodsPos[0], and scrollId must lie between 1 and the array length.
			uiManager.bgHallAnim.transform.position = ShardGoodsPos [scrollId - 1];

			uiManager.ActiveScenarioText (scrollId);
			yield return new WaitForSeconds (2f);

			// Caption cleanup like StopCharactorAnimation's, which rebuilds captionText again once
			// the break animation completes.
			captionText = scrollId.GetLocalizationCaption ().Replace ("一", "-");
			captionText = captionText.Replace ("二", "＝");
			captionText = captionText.Replace ("三", "≡");
			captionText = captionText.Replace ("\\n", "\n");
			captionText = captionText.Replace ("＿", "_");

			// Plays once without looping. On completion the track is cleared and the regular pause
			// coroutine starts, so its text, BGM stop and caption follow the break.
			uiManager.hallAnim.state.SetAnimation (0, "breakSprig", false)
				.Complete += (trackEntry) => {
					uiManager.hallAnim.state.ClearTrack (0);
					StartCoroutine (StopCharactorAnimation (scrollId));
				};

			//SE(隕石が落ちる & 皿が落ちて割れる演出)
			AudioManager.Instance.PlaySE (audio_clip_fall_goods_sand, false, Vector3.zero);
		}

		/// <summary>
		/// Fades the owner-affiliation image toward transparent white, playing the open-scenario SE
		/// at the start.
		/// </summary>
		private IEnumerator ActiveOwnerFadeAnimation ()
		{
			AudioManager.Instance.PlaySE (uiManager.audio_clip_open_scenario, false, Vector3.zero);

			// Each frame alpha moves a deltaTime fraction of the way to 0; at 60 fps, 1.0 becomes
			// about 0.983 after one frame. The loop ends once alpha drops below 0.25 (alpha − 0.2
			// < 0.05). The extra SE plays only when the colour is exactly transparent white at the
			// top of an iteration.
			while (true) {
				if (err_img_ownerAffiliation.GetComponent<Image> ().color == new Color (1, 1, 1, 0)) {
					AudioManager.Instance.PlaySE (uiManager.audio_clip_open_scenario, false, Vector3.zero);
				}

				err_img_ownerAffiliation.GetComponent<Image> ().color = Color.Lerp (err_img_ownerAffiliation.GetComponent<Image> ().color, new Color (1, 1, 1, 0), Time.deltaTime);
				yield return null;

				if (err_img_ownerAffiliation.GetComponent<Image> ().color.a - 0.2f < 0.05f)
					break;
			}
		}

		#endregion

		#region scenario

		// The scenario screen this part animates.
		internal UIManager uiManager;
		internal GameObject profileView;
		internal GameObject scenarioView;
		internal GameObject openSprings;
		internal Transform profile;
		internal Transform scenario;
		private GameObject hotTalk;
		private Spine.Unity.SkeletonAnimation charactor;
		private GameObject bg;
		private GameObject scenarioTextMoveObject;
		private GameObject scenarioTextShakeObject;
		private GameObject iconMoveObject;
		private GameObject err_img_ownerAffiliation;
		/// <summary>
		/// Break-animation positions, one per scroll id, indexed by scrollId − 1.
		/// </summary>
		private Vector3[] ShardGoodsPos;
		private AudioClip audio_clip_BGM;
		private AudioClip audio_clip_fall_goods_sand;
		private AudioClip seClip;
		/// <summary>
		/// SE clips keyed by the decimal string of a scenario id, with "0" used for scenario 1
		/// while isPlayingSE holds.
		/// </summary>
		private Dictionary<string, AudioClip> audioMap;
		/// <summary>
		/// Rebuilt from the localised caption on every pause.
		/// </summary>
		private string captionText;
		private bool isScenarioSelected;
		private bool isPlayingSE;
		private int scenarioId;
		/// <summary>
		/// Converted with ToString to name the idle Spine animation.
		/// </summary>
		private int IDLE_INDEXER;
		private Vector3 CHARACTOR_STOP_DIRECTION;
		private float bgStopPositionX;
		private float M_ACTION_CHECK_INTERVAL;
		private float SE_EXTRA_TIME;

		private void ActiveIconButtonTalkEnter ()
		{
		}

		private void OnSpineEventCharactor (Spine.TrackEntry trackEntry, Spine.Event e)
		{
		}

		private void InitUIBehaviorProcess (float intervalSec)
		{
		}

		private void InitCommonBehaviorProcess (float intervalSec)
		{
		}

		private void DelayCheckAction (float interval, float extraTime)
		{
		}

		#endregion
	}
}
