/*
 * Shows a reward in one of two layouts: an item icon with a formatted amount, or a single spawned
 * memory or toy icon. Each Show method first calls SetCommon, which stores the close callback,
 * switches layouts and clears earlier icons, so one popup instance can be reused. The stored
 * callback runs after the base close.
 */
using DG.Tweening;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	public class ItemGetPopup : BasePopup {
		public override void Open(PopupController popupController) {
			base.Open(popupController);
		}

		/// <summary>
		/// Closing runs the callback the popup was opened with.
		/// </summary>
		public override void Close() {
			base.Close();
			onClose?.Invoke();
		}

		public void ShowItemGetData(PopupController popupController, GameItemData gameItemData, BigInteger amount, Action onClose) {
			SetCommon(onClose, false);
			itemIcon.sprite = gameItemData.sprite;
			// The BigInteger goes through its decimal string into BigNumberUtil for display.
			amountText.text = BigNumberUtil.ToBigNumber(amount.ToString());
		}

		/// <summary>
		/// A memory or a toy comes one at a time, shown as its icon; a tap on it opens its detail.
		/// </summary>
		public void ShowMemoryGetData(PopupController popupController, MemoryData memoryData, Action onClose) {
			SetCommon(onClose, true);
			Instantiate(memoryIconPrefab, iconObj.transform).SetMemoryIcon(memoryData, 1, OnClickMemoryIcon);
		}

		public void ShowToysGetData(PopupController popupController, SupportData toysData, Action onClose) {
			SetCommon(onClose, true);
			// A toy the user does not own yet is shown at level 1.
			UserToy userToy = UserData.Instance.userToys.userToys.Find(o => o.id == toysData.id);
			Instantiate(toysIconPrefab, iconObj.transform).SetToysIcon(toysData, userToy == null ? 1 : userToy.level, OnClickToysIcon);
		}

		private void SetCommon(Action onClose, bool withIcon) {
			this.onClose = onClose;
			iconAndAmountObj.SetActive(!withIcon);
			iconObj.SetActive(withIcon);
			// Icons left from an earlier show are destroyed, so only the new one stays under
			// iconObj.
			foreach (Transform icon in iconObj.transform) {
				Destroy(icon.gameObject);
			}
			buttonText.text = TextManager.Instance.GetText("OK");
			clickable = true;
		}

		public void OnClickMemoryIcon(MemoryData memoryData) {
			popupController.OpenMemoryDetailPopup(memoryData, null, true);
		}

		public void OnClickToysIcon(SupportData toysData) {
			popupController.OpenToysDetailPopup(toysData, null, true);
		}

		public Text titleText;

		public Text explainText;

		public GameObject iconAndAmountObj;

		public Image itemIcon;

		public Text amountText;

		public GameObject iconObj;

		public MemoryIcon memoryIconPrefab;

		public ToysIcon toysIconPrefab;

		public Text buttonText;

		private bool clickable;

		private Action onClose;
	}
}
