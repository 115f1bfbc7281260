/*
 * Announces the menus that a story tutorial step unlocks. Each step type fills one or three slots
 * of the parallel menuObjects, menuIcons and menuNames arrays with an icon and a localized name.
 * The popup first hides every slot, then shows only the chosen ones. The stored callback runs
 * after the popup closes.
 */
using Il2CppDummyDll;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class MenuOpenPopup : BasePopup
	{
		/// <summary>
		/// Shows the menus the story step opens, each with its icon and name; OnClose runs callback.
		/// </summary>
		public void ShowMenuOpenPopup(PopupController popupController, EnumDict.ScenarioTutorialType type, Action callback)
		{
			this.callback = callback;
			// Hiding first clears slots left visible from an earlier showing. A type not covered
			// by the switch leaves every slot hidden.
			this.HideAllMenuObject();
			this.title.text = TextManager.Instance.GetText("MENU_OPEN_TITLE");
			this.message.text = TextManager.Instance.GetText("MENU_OPEN_MESSAGE");
			this.buttonText.text = TextManager.Instance.GetText("OK");
			switch (type)
			{
				case EnumDict.ScenarioTutorialType.PlayerUpgrade:
					this.ShowMenuObject(0, this.playerSprite, EnumDict.TutorialType.PlayerUpgrade);
					break;
				case EnumDict.ScenarioTutorialType.ToysChallengeShop:
					this.ShowMenuObject(0, this.toysSprite, EnumDict.TutorialType.Toys);
					this.ShowMenuObject(1, this.challengeSprite, EnumDict.TutorialType.Challenge);
					// This case uses slots 0 to 2, so menuObjects, menuIcons and menuNames each
					// need at least three entries.
					this.ShowMenuObject(2, this.shopSprite, EnumDict.TutorialType.Shop);
					break;
				case EnumDict.ScenarioTutorialType.ReincarnationMemory:
					this.ShowMenuObject(0, this.memorySprite, EnumDict.TutorialType.Memory);
					break;
			}
		}

		/// <summary>
		/// The menu's name is its tutorial's title.
		/// </summary>
		private void ShowMenuObject(int index, Sprite icon, EnumDict.TutorialType menu)
		{
			this.menuObjects[index].SetActive(true);
			this.menuIcons[index].sprite = icon;
			// The name is looked up by the tutorial's enum value as a number, in the language the
			// player has chosen.
			this.menuNames[index].text = TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)menu, (EnumDict.Language)UserData.Instance.userOption.language);
		}

		private void HideAllMenuObject()
		{
			foreach (GameObject menuObject in this.menuObjects)
			{
				menuObject.SetActive(false);
			}
		}

		public void OnClose()
		{
			this.Close();
			// The callback runs after Close and may be null.
			this.callback?.Invoke();
		}

		private Action callback;

		public Text title;

		public Text message;

		public Text buttonText;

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
