using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class VictoryTextAnimation : MonoBehaviour
{
	public Text text1;

	public Text text2;

	public Text text3;

    /// <summary>
    /// Values saved in the scene or prefab override these initializers, so editing the defaults
    /// here does not change existing instances.
    /// </summary>
    [Header("Default")] public float text1DefaultScale = 1.6f;

	public float text2DefaultScale = 0.8f;
	public float text3DefaultScale = 0.5f;
	public float showDuration = 0.5f;
	public float stayDuration = 1f;
	public float hideDuration = 0.5f;
	private Action endCallback;
	private Tween tweener;
	private Ease easeType;
	public UnityEvent BonusCalcEvent = new UnityEvent();
	/// <summary>
	/// The three texts grow to their default scales in showDuration, stay for stayDuration and
	/// shrink away in hideDuration; then the callback runs and the animation switches off.
	/// </summary>
	public void Play(bool isGatekeeper, Action callback)
	{
		endCallback = callback;
		KillTweener();
		text1.transform.localScale = text2.transform.localScale = text3.transform.localScale = Vector3.zero;
		tweener = DOTween.Sequence()
			.Append(text1.transform.DOScale(text1DefaultScale, showDuration).SetEase(easeType))
			.Join(text2.transform.DOScale(text2DefaultScale, showDuration).SetEase(easeType))
			.Join(text3.transform.DOScale(text3DefaultScale, showDuration).SetEase(easeType))
			.AppendInterval(stayDuration)
			.OnComplete(() => StartCoroutine(HideText()));
	}

	// The trophy won colours the title.
	public void GoldTrophy()
	{
		text1.color = new Color(1f, 0.84f, 0f);
	}

	public void SilverTrophy()
	{
		text1.color = new Color(0.75f, 0.75f, 0.75f);
	}

	IEnumerator HideText()
	{
		text1.transform.DOScale(0f, hideDuration).SetEase(easeType);
		text2.transform.DOScale(0f, hideDuration).SetEase(easeType);
		text3.transform.DOScale(0f, hideDuration).SetEase(easeType);
		yield return new WaitForSeconds(hideDuration);
		yield return OnEnd();
	}


	/// <summary>
	/// The callback runs once; the bonus listeners of this showing are dropped with it.
	/// </summary>
	IEnumerator OnEnd()
	{
		yield return null;
		Action callback = endCallback;
		endCallback = null;
		callback?.Invoke();
		BonusCalcEvent.RemoveAllListeners();
		gameObject.SetActive(false);
	}
	void Reset()
	{
	}

	void KillTweener()
	{
		tweener?.Kill();
	}
}
