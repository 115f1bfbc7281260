/*
 * Image effect that draws the camera image through a transition shader, passing it a texture, two
 * colours and a radius on every frame. The radius is a public field that DOTween animates. Each
 * tween uses this component as its target, so HideEffect and each new tween kill any running one.
 * The material is made from curShader when first needed and destroyed when the component is
 * disabled.
 */
using System;
using DG.Tweening;
using UnityEngine;

[ExecuteInEditMode]
public class SilhouetteTransitionEffect : MonoBehaviour
{
	[Header("SilhouetteShader")]
	public Shader curShader;

	public Texture _TransitionTex;

	[Header("Color")] public Color outside;

	public Color inside;

	/// <summary>
	/// The range limits only the Inspector slider; tweens move the value between 0 and maxRadius.
	/// </summary>
	[Range(0, 1.5f)] public float radius;

	public float maxRadius;

	[Header("Animation")] public Ease fadeIn;

	public Ease fadeOut;

	private Material curMaterial;

	Material material
	{
		get
		{
			if (curMaterial == null)
			{
				curMaterial = new Material(curShader);
			}
			return curMaterial;
		}
	}

	void Start()
	{
		ActiveShader();
	}

	private void OnEnable()
	{
		ActiveShader();
	}

	/// <summary>
	/// Without a shader the effect stays off.
	/// </summary>
	void ActiveShader()
	{
		if (curShader == null)
		{
			enabled = false;
		}
	}

	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		if (curShader != null)
		{
			material.SetTexture("_TransitionTex", _TransitionTex);
			material.SetColor("_Outside", outside);
			material.SetColor("_Inside", inside);
			material.SetFloat("_Radius", radius);
			Graphics.Blit(src, dest, material);
		}
		else
		{
			Graphics.Blit(src, dest);
		}
	}

	private void OnDisable()
	{
		if (curMaterial)
		{
			// After a later re-enable, the material getter builds a new material.
			DestroyImmediate(curMaterial);
		}
	}

	public void HideEffect()
	{
		DOTween.Kill(this);
		radius = 0f;
	}

	/// <summary>
	/// The radius grows from 0 to maxRadius in time, then the callback runs.
	/// </summary>
	public void FadeInEffect(float time, Action callback = null)
	{
		TweenRadius(0f, maxRadius, time, fadeIn, callback);
	}

	/// <summary>
	/// The radius shrinks from maxRadius to 0 in time, then the callback runs.
	/// </summary>
	public void FadeOutEffect(float time, Action callback = null)
	{
		TweenRadius(maxRadius, 0f, time, fadeOut, callback);
	}

	private void TweenRadius(float from, float to, float time, Ease ease, Action callback)
	{
		DOTween.Kill(this);
		radius = from;
		// The callback is attached to OnComplete, so it does not run when the tween is killed by
		// HideEffect or by a newer tween.
		DOTween.To(() => radius, r => radius = r, to, time).SetEase(ease).SetTarget(this).OnComplete(() => callback?.Invoke());
	}
}
