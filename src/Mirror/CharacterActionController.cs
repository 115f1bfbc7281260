/*
 * Drives a character portrait Image. It shows a default sprite, and while an action runs it
 * alternates between the action sprite and the default on a timer. StartAction picks the action
 * sprite from master data by character kind and starts the swap. StopAction, and disabling the
 * object, clear the swap flag and restore the default. SetSister replaces the default sprite and
 * switches the non-main lookup to the second NPC table.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class CharacterActionController : MonoBehaviour
	{
		/// <summary>
		/// While an action plays, the sprite swaps between the action and the default every
		/// swapDuration seconds.
		/// </summary>
		private void Update()
		{
			if (!this.swap)
			{
				return;
			}
			this.swapTimer += Time.deltaTime;
			if (this.swapTimer >= this.swapDuration)
			{
				// The timer resets to zero rather than subtracting, so time past swapDuration is
				// dropped: with swapDuration 0.5 and a frame reaching 0.6, the next swap comes a
				// full 0.5 s later.
				this.swapTimer = 0f;
				this.SwapSprite();
			}
		}

		private void OnEnable()
		{
			this.SetDefault();
		}

		private void OnDisable()
		{
			this.StopAction();
		}

		private void SetDefault()
		{
			this.charaImage.sprite = this.defaultSprite;
		}

		private void SwapSprite()
		{
			// Only an exact match with actionSprite switches back; any other sprite, including the
			// default, becomes the action sprite.
			this.charaImage.sprite = this.charaImage.sprite == this.actionSprite ? this.defaultSprite : this.actionSprite;
		}

		/// <summary>
		/// The action's sprite: the main character's, else the NPC's (the sister's once SetSister ran).
		/// None stops the action.
		/// </summary>
		public void StartAction(EnumDict.ScenarioActionType actionType)
		{
			this.currentActionType = actionType;
			if (actionType == EnumDict.ScenarioActionType.None)
			{
				this.StopAction();
				return;
			}
			ScenarioSpriteData spriteData;
			// mainCharacter is checked first, so it wins even when sisterMode is set.
			if (this.mainCharacter)
			{
				spriteData = MasterDataManager.GetMCDataByType(actionType);
			}
			else if (this.sisterMode)
			{
				spriteData = MasterDataManager.GetNPC2DataByType(actionType);
			}
			else
			{
				spriteData = MasterDataManager.GetNPCDataByType(actionType);
			}
			this.actionSprite = spriteData.sprite;
			this.charaImage.sprite = this.actionSprite;
			// Restarting the timer gives the new action sprite a full swapDuration before the
			// first swap back.
			this.swapTimer = 0f;
			this.swap = true;
		}

		public void StopAction()
		{
			this.swap = false;
			this.SetDefault();
		}

		public void SetSister(Sprite sisterSprite)
		{
			this.sisterMode = true;
			this.defaultSprite = sisterSprite;
			this.SetDefault();
		}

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
