/*
 * Asks a yes-or-no question and runs the matching callback when either button is clicked. The
 * title and message text keys come from the selection type.
 */
using Il2CppDummyDll;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class SelectionPopup : BasePopup
	{
		public void ShowSelecton(PopupController popupController, EnumDict.SelectionType type, Action positiveCallback, Action negativeCallback)
		{
			this.positiveCallback = positiveCallback;
			this.negativeCallback = negativeCallback;
			// The key is the prefix joined with the enum's name, so each type's text comes from
			// "SelectionTitle" followed by that type's name.
			titleText.text = TextManager.Instance.GetText("SelectionTitle" + type);
			messageText.text = TextManager.Instance.GetText("SelectionMessage" + type);
			positiveBtnText.text = TextManager.Instance.GetText("OK");
			negativeBtnText.text = TextManager.Instance.GetText("Cancel");
		}

		public void OnClickPositive()
		{
			// Callbacks run before Close, and either one may be null.
			positiveCallback?.Invoke();
			Close();
		}

		public void OnClickNegative()
		{
			negativeCallback?.Invoke();
			Close();
		}

		public Text titleText;

		public Text messageText;

		public Text positiveBtnText;

		public Text negativeBtnText;

		private Action positiveCallback;

		private Action negativeCallback;
	}
}
