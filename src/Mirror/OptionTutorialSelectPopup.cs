using Il2CppDummyDll;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class OptionTutorialSelectPopup : BasePopup
	{
		public void ShowTutorialSelect(PopupController popupController)
		{
		}

		public void OnSelectTutorial(int buttonIndex)
		{
		}

		public void OnClose()
		{
		}

		public Text popupTitle;

		public Text[] tutorialNameTexts;

		public Button[] tutorialButtons;

		public Sprite enableButtonSprite;

		public Sprite disalbeButtonSprite;

		/// <summary>
		/// The members take the default values 0 to 7 in declaration order. Inserting or reordering
		/// an entry renumbers every entry after it.
		/// </summary>
		private enum TutorialSelectIndex
		{
			HowToPlay,
			Reincarnation,
			Skill,
			PlayerUpgrade,
			Toys,
			Memory,
			Challenge,
			Shop
		}
	}
}
