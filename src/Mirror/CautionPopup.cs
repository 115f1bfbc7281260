using System;

namespace Mirror {

	public class CautionPopup : BasePopup {

		public void ShowCaution(PopupController popupController, CautionType type, Action onClose) {
		}

		public void OnClose() {
		}

		public UnityEngine.UI.Text title;

		public UnityEngine.UI.Text message;

		public UnityEngine.UI.Text buttonText;

		/// <summary>
		/// Only SaveData names an actual caution; None is the enum's default value.
		/// </summary>
		public enum CautionType {

			None,

			SaveData,
		}
	}
}
