/*
 * Plays the victory text entrance each time the object is enabled: two delayed fades of the
 * sprite, an anchor pop with a pitched sound, and a number pop with overshoot, followed by three
 * particle effects and the stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class VictoryTextAnimation : MonoBehaviour
{
	[SerializeField] RectTransform anchor;
	[SerializeField] RectTransform dice;
	[SerializeField] RectTransform number;
	[SerializeField] GameObject stars;
	[SerializeField] ParticleSystem eft;
	[SerializeField] ParticleSystem eft2;
	[SerializeField] ParticleSystem eft3;

	AudioSource se;

	void OnEnable ()
	{
		// The AudioSource must be on this GameObject, since its clip is read in the Stab call.
		se = gameObject.GetComponent<AudioSource> ();

		// Timeline from enable: the first fade ends at 0.7 s, the second fade at 1.4 s, the sound
		// plays near 1.5 s, the number finishes at 1.7 s, and the stars appear at about 1.8 s.
		this.GetComponent<SpriteRenderer> ().DOFade (0.1f, 0.2f).SetDelay (0.5f).OnComplete (() => {
			anchor.localScale = Vector3.zero;
			anchor.DOScale (1.0f, 0.3f);

			iTween.Stab (this.gameObject, iTween.Hash ("delay", 0.8f, "audioclip", se.clip, "pitch", 1.1f, "volume", 1.0f));
			this.GetComponent<SpriteRenderer> ().DOFade (0.5f, 0.2f).SetDelay (0.5f).OnComplete (() => {
				number.localScale = Vector3.zero;
				number.DOScale (1.0f, 0.3f).SetEase(Ease.OutBack).OnComplete (() => {
					eft.Play ();
					eft2.Play ();
					eft3.Play ();
					StartCoroutine (IeShowStars ());
				});
			});
		});
	}

	IEnumerator IeShowStars ()
	{
		yield return new WaitForSeconds (0.1f);

		stars.SetActive (true);
	}
}
