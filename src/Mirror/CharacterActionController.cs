using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	/// <summary>
	/// Unity calls Update every frame while this component is enabled, and calls OnEnable/OnDisable
	/// on each activation change.
	/// </summary>
	public class CharacterActionController : MonoBehaviour
	{
		private void Update()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void SetDefault()
		{
		}

		private void SwapSprite()
		{
		}

		public void StartAction(EnumDict.ScenarioActionType actionType)
		{
		}

		public void StopAction()
		{
		}

		public void SetSister(Sprite sisterSprite)
		{
		}

		/// <summary>
		/// Public fields are serialized, so other scripts can set them and so can the inspector.
		/// </summary>
		public Sprite defaultSprite;

		public Image charaImage;

		public bool mainCharacter;

		[SerializeField]
		private float swapDuration;

		private EnumDict.ScenarioActionType currentActionType;

		private Sprite actionSprite;

		private bool swap;

		private float swapTimer;

		private bool sisterMode;
	}
}
