using Il2CppDummyDll;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class MenuOpenPopup : BasePopup
	{
		public void ShowMenuOpenPopup(PopupController popupController, EnumDict.ScenarioTutorialType type, Action callback)
		{
		}

		private void HideAllMenuObject()
		{
		}

		public void OnClose()
		{
		}

		public Text title;

		public Text message;

		public Text buttonText;

		/// <summary>
		/// menuObjects, menuIcons and menuNames are separate inspector arrays. Nothing in the type
		/// keeps their lengths equal, so they must be matched by hand wherever they are indexed
		/// together.
		/// </summary>
		public GameObject[] menuObjects;

		public Image[] menuIcons;

		public Text[] menuNames;

		public Sprite playerSprite;

		public Sprite toysSprite;

		public Sprite challengeSprite;

		public Sprite shopSprite;

		public Sprite memorySprite;
	}
}
