using UnityEngine;

public class CameraResize : MonoBehaviour
{
	[SerializeField] private Vector2 aspectRatio;

	/// <summary>
	/// Fits the camera to aspectRatio (width, height): bands above and below on a narrower
	/// screen, at the sides on a wider one.
	/// </summary>
	private void Start()
	{
		Camera camera = GetComponent<Camera>();
		float scale = camera.aspect / (aspectRatio.x / aspectRatio.y);
		camera.rect = scale < 1f ? new Rect(0f, (1f - scale) / 2f, 1f, scale) : new Rect((1f - 1f / scale) / 2f, 0f, 1f / scale, 1f);
	}
}
