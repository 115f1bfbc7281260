/*
 * Shows one memory as an icon, locked and without a level when the player does not own it, and
 * hands the memory back to a stored callback when tapped.
 */
using System;
using DragonU3DSDK;
using DragonU3DSDK.Storage;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;


namespace Mirror
{
	public class MemoryIcon : IconObjectController
	{
		public BadgeAnimation badgeAnim;

		private MemoryData memoryData;

		private Action<MemoryData> onClick;

		public void SetMemoryIcon(MemoryData md, int lv, Action<MemoryData> onClick, bool badgeVisible = false)
		{
			this.onClick = onClick;
			memoryData = md;
			// Ownership is looked up by id in the player's saved memories; no matching entry means
			// the memory is locked.
			UserMemory userMemory = UserData.Instance.userMemories.userMemories.Find((UserMemory o) => md.id == o.id);
			var isUnlocked = userMemory != null;
			SetObject(md.sprite, Utils.GetMemoryNameString(md.id), !isUnlocked, isUnlocked ? userMemory.level : null);
            if (badgeVisible)
            {
                badgeAnim.gameObject.SetActive(true);
                badgeAnim.PlayLoop();
            }
            else
            {
                badgeAnim.gameObject.SetActive(false);
            }
        }

		public override void HideAll()
		{
			base.HideAll();
			// Besides hiding, the button is made non-interactive so an empty slot ignores taps.
			iconButton.interactable = false;
		}

		public void OnClick()
		{
			if (onClick != null)
			{
				onClick(memoryData);
			}
		}
	}
}
