/*
 * Lists the tutorials as buttons, enabling only those the player has already seen, and reopens the
 * one chosen. Button positions map to tutorial types by name through the private
 * TutorialSelectIndex enum.
 */
using Il2CppDummyDll;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class OptionTutorialSelectPopup : BasePopup
	{
		/// <summary>
		/// Names each button after its tutorial; the tutorials already shown are enabled.
		/// </summary>
		public void ShowTutorialSelect(PopupController popupController)
		{
			this.popupTitle.text = TextManager.Instance.GetText("OPTION_TUTORIAL");
			// tutorialNameTexts is indexed alongside tutorialButtons, so it needs at least as many
			// entries.
			for (int i = 0; i < this.tutorialButtons.Length; i++)
			{
				EnumDict.TutorialType type = this.GetTutorialType(i);
				bool enable = UserData.Instance.tutorialProgress.shownTutorials.Contains(type);
				this.tutorialNameTexts[i].text = TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)type, (EnumDict.Language)UserData.Instance.userOption.language);
				this.tutorialButtons[i].image.sprite = enable ? this.enableButtonSprite : this.disalbeButtonSprite;
				// Non-interactable buttons keep OnSelectTutorial from running for tutorials that
				// have not been seen.
				this.tutorialButtons[i].interactable = enable;
			}
		}

		public void OnSelectTutorial(int buttonIndex)
		{
			this.popupController.OpenTutorialPopup(this.GetTutorialType(buttonIndex), null);
		}

		public void OnClose()
		{
			this.Close();
		}

		/// <summary>
		/// The buttons are in TutorialSelectIndex's order, which is not TutorialType's: they pair by name.
		/// </summary>
		private EnumDict.TutorialType GetTutorialType(int buttonIndex)
		{
			// Index 4 is TutorialSelectIndex.Toys, whose name "Toys" parses to TutorialType.Toys.
			// A name missing from TutorialType makes Enum.Parse throw.
			return (EnumDict.TutorialType)System.Enum.Parse(typeof(EnumDict.TutorialType), ((TutorialSelectIndex)buttonIndex).ToString());
		}

		public Text popupTitle;

		public Text[] tutorialNameTexts;

		public Button[] tutorialButtons;

		public Sprite enableButtonSprite;

		public Sprite disalbeButtonSprite;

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
