using DG.Tweening;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	/// <summary>
	/// One popup covers three kinds of reward: items with an amount, memories, and toys, which
	/// arrive as SupportData.
	/// </summary>
	public class ItemGetPopup : BasePopup {
		/// <summary>
		/// These override BasePopup, so calls made through a BasePopup reference reach this class's
		/// version.
		/// </summary>
		public override void Open(PopupController popupController) {
			base.Open(popupController);
		}

		public override void Close() {
			base.Close();
		}

		/// <summary>
		/// A BigInteger amount allows quantities beyond the range of long.
		/// </summary>
		public void ShowItemGetData(PopupController popupController, GameItemData gameItemData, BigInteger amount, Action onClose) {
		}

		public void ShowMemoryGetData(PopupController popupController, MemoryData memoryData, Action onClose) {
		}

		public void ShowToysGetData(PopupController popupController, SupportData toysData, Action onClose) {
		}

		public void OnClickMemoryIcon(MemoryData memoryData) {
		}

		public void OnClickToysIcon(SupportData toysData) {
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
	}
}
