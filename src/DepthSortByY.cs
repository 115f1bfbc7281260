using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor too, and RequireComponent adds a SpriteRenderer
/// if the object lacks one.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(SpriteRenderer))]
public class DepthSortByY : MonoBehaviour
{
	private const int IsometricRangePerYUnit = 100;

	private int actualDepth;
	private float timer = 0;

	void Update()
	{
		ChangeSortingOrder();
	}

	/// <summary>
	/// Lower on screen draws in front: the order is -y in hundredths of a unit.
	/// </summary>
	void ChangeSortingOrder()
	{
		actualDepth = -(int)(transform.position.y * IsometricRangePerYUnit);
		GetComponent<SpriteRenderer>().sortingOrder = actualDepth;
	}
}
