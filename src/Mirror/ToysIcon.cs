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
	public class ToysIcon : IconObjectController
	{
		private SupportData toyData;

		private Action<SupportData> onClick;

		/// <summary>
		/// Shows a toy with its sprite and the caller's level. No locked flag is passed.
		/// </summary>
		public void SetToysIcon(SupportData toyData, int lv, Action<SupportData> onClick)
		{
			this.onClick = onClick;
			this.toyData = toyData;
			SetObject(toyData.sprite, Utils.GetToysNameString(toyData.id), null, lv);
		}

		/// <summary>
		/// Hidden slots also stop taking clicks.
		/// </summary>
		public override void HideAll()
		{
			base.HideAll();
			iconButton.interactable = false;
		}

		public void OnClick()
		{
			if (onClick != null)
			{
				onClick(toyData);
			}
		}
	}
}
