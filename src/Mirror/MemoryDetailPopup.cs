/*
 * Fills a detail view for one memory from its static data and the user's owned level, and runs the
 * stored callback once the base close finishes.
 */
using System;
using System.Numerics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	public class MemoryDetailPopup : BaseDetailPopup {

		/// <summary>
		/// The memory at its owned level (1 when not owned), and with showNeedPoint the memory
		/// points its exchange needs.
		/// </summary>
		public void ShowMemoryDetailData(PopupController popupController, MemoryData memoryData, Action closeCallback, bool showOnOtherPopup, bool showNeedPoint) {
			this.closeCallback = closeCallback;
			UserMemory userMemory = UserData.Instance.userMemories.userMemories.Find(o => o.id == memoryData.id);
			int level = userMemory == null ? 1 : userMemory.level;
			icon.sprite = memoryData.sprite;
			for (int i = 0; i < stars.Length; i++) {
				// Stars below the rarity are lit: with rarity 3 and five star objects, the first
				// three show.
				stars[i].SetActive(i < memoryData.rarity);
			}
			nameTxt.text = Utils.GetMemoryNameString(memoryData.id);
			Utils.SetLevelTextValueAndColorWithSlash(ref levelTxt, level, Consts.MEMORY_MAX_LEVEL);
			// The buff line joins the buff type name with the level's buff value, as in "<type>
			// +<value>%".
			buffText.text = string.Format("{0} +{1}%", Utils.GetBuffTypeString(memoryData.buffType), TextManager.Instance.GetMemoryBuff(memoryData.id, level));
			explainTxt.text = Utils.GetMemoryDescString(memoryData.id);
			exchangeObject.SetActive(showNeedPoint);
			// The exchange value is written even when its panel is hidden.
			exchangeValueText.text = memoryData.amountToExchange.ToString();
		}

		/// <summary>
		/// Closing runs the callback it was opened with.
		/// </summary>
		public override void Close() {
			base.Close();
			closeCallback?.Invoke();
		}

		private Action closeCallback;

		public Image icon;

		public GameObject[] stars;

		public Text nameTxt;

		public TextMeshProUGUI levelTxt;

		public Text buffText;

		public Text explainTxt;

		public GameObject exchangeObject;

		public Text exchangeValueText;
	}
}
