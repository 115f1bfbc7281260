using System;
using System.Numerics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	public class MemoryDetailPopup : BaseDetailPopup {

		public void ShowMemoryDetailData(PopupController popupController, MemoryData memoryData, Action closeCallback, bool showOnOtherPopup, bool showNeedPoint) {
		}

		public Image icon;

		public GameObject[] stars;

		public Text nameTxt;

		/// <summary>
		/// The level label is TextMeshPro, while the other labels here use legacy UI Text.
		/// </summary>
		public TextMeshProUGUI levelTxt;

		public Text buffText;

		public Text explainTxt;

		public GameObject exchangeObject;

		public Text exchangeValueText;
	}
}
