/*
 * Shows a caution whose title and save-data message are picked by caution type in the user's
 * language, logs showing it and tapping OK as tutorial funnel steps, and on OK closes before
 * running the stored callback.
 */
using System;

namespace Mirror {

	public class CautionPopup : BasePopup {

		public void ShowCaution(PopupController popupController, CautionType type, Action onClose) {
			this.onClose = onClose;
			EnumDict.Language language = (EnumDict.Language)UserData.Instance.userOption.language;
			// The type's integer value, 0 for None and 1 for SaveData, selects the text entry for
			// both the title and the message.
			title.text = TextManager.Instance.GetText(TextManager.TextType.CautionTitle, (int)type, language);
			message.text = TextManager.Instance.GetText(TextManager.TextType.CautionAboutSaveData, (int)type, language);
			buttonText.text = TextManager.Instance.GetText("OK");
			LogManager.Instance.LogEventTutorialFunnel(EnumDict.TutorialFunnelType.ShowSaveDataCaution);
		}

		public void OnClose() {
			LogManager.Instance.LogEventTutorialFunnel(EnumDict.TutorialFunnelType.TapCautionOK);
			Close();
			onClose?.Invoke();
		}

		private Action onClose;

		public UnityEngine.UI.Text title;

		public UnityEngine.UI.Text message;

		public UnityEngine.UI.Text buttonText;

		public enum CautionType {

			None,

			SaveData,
		}
	}
}
