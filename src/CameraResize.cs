using UnityEngine;

public class CameraResize : MonoBehaviour
{
	[SerializeField] private Vector2 aspectRatio;

	private void Start()
	{
	}
}
