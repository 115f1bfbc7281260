using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets OnRenderImage run in the editor, so the effect shows in the Scene and
/// Game views without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class SilhouetteTransitionEffect : MonoBehaviour
{
	[Header("SilhouetteShader")]
	public Shader curShader;

	public Texture _TransitionTex;

	[Header("Color")] public Color outside;

	public Color inside;

	/// <summary>
	/// Range only limits the inspector slider; values set from script are not clamped to 0 to 1.5.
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
			return default;
		}
	}

	void Start()
	{
	}

	private void OnEnable()
	{
	}

	void ActiveShader()
	{
	}

	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
	}

	private void OnDisable()
	{
	}

	public void HideEffect()
	{
	}

	public void FadeInEffect(float time, Action callback = null)
	{
	}

	public void FadeOutEffect(float time, Action callback = null)
	{
	}
}
