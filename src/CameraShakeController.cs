/*
 * Shakes the camera with DOTween and puts it back at a fixed default position when a shake ends or
 * is stopped. Only one shake tween is kept, and each new shake kills the previous one first.
 */
using DG.Tweening;
using UnityEngine;

public class CameraShakeController : MonoBehaviour
{
	private readonly Vector3 CAMERAPOSITIONDEFAULT = new Vector3(0, 1.9f, -10);
	private Tweener playCameraTween;
	public void DoShakeCamera(float time = 0.2f, float strength = 0.1f, float delay = 0.0f)
	{
		// The camera shakes around its default position and comes back to it.
		StopPlayCameraTween();
		// Ten vibrations, 90 degrees of randomness, no snapping, fading out.
		playCameraTween = transform.DOShakePosition(time, strength, 10, 90f, false, true)
			.SetDelay(delay)
			.OnComplete(() => transform.position = CAMERAPOSITIONDEFAULT);
	}

	public void DoShakeCameraWithVictory()
	{
		DoShakeCamera(0.5f, 0.3f);
	}

	public void StopPlayCameraTween()
	{
		playCameraTween?.Kill();
		transform.position = CAMERAPOSITIONDEFAULT;
	}
}
