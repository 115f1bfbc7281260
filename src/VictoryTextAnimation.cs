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
	public void Play(bool isGatekeeper, Action callback)
	{
	}

	public void GoldTrophy()
	{
	}

	public void SilverTrophy()
	{
	}

	IEnumerator HideText()
	{
		return default;
	}


	IEnumerator OnEnd()
	{
		return default;
	}
	void Reset()
	{
	}

	void KillTweener()
	{
		
	}
}
