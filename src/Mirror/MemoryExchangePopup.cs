using Il2CppDummyDll;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mirror
{
	/// <summary>
	/// One popup carries two layouts, exchangeObject and upgradeObject. Each has its own needed and
	/// possession texts, and the fields ending in 2 sit in the upgrade group.
	/// </summary>
	public class MemoryExchangePopup : BasePopup
	{
		public void ShowMemoryExchange(PopupController popupController, MemoryMenuPopup menu, MemoryData memoryData, Action closeCallback)
		{
		}

		public void ShowMemoryUpgrade(PopupController popupController, MemoryData memoryData, Action closeCallback)
		{
		}

		private void SetCommonInfo(MemoryData memoryData, int currentLevel, Action closeCallback)
		{
		}

		private void SetUpgradeInfo(int currentLevel)
		{
		}

		private void SetBuffText(MemoryData memoryData, int currentLevel)
		{
		}

		private void PlayUpgradeEffect()
		{
		}

		private void DespawnUpgradeEffect()
		{
		}

		public void OnExchange()
		{
		}

		public void OnUpgrade()
		{
		}

		public void OnClose()
		{
		}

		public Image icon;

		public GameObject[] stars;

		public Text nameTxt;

		public TextMeshProUGUI levelTxt;

		public Text buffText;

		public Text explainTxt;

		public GameObject exchangeObject;

		public Text confirmText;

		public Text neededTitleText;

		public Text neededAmountText;

		public Text possessionTitleText;

		public Text possessionAmountText;

		public Text exchangeButtonText;

		public Text cancelButtonText;

		public GameObject upgradeObject;

		public Text headerText;

		public Text buffText2;

		public Text buffBeforeText;

		public GameObject buffArrow;

		public Text buffAfterText;

		public Text noNeededText;

		public GameObject neededArea;

		public Text neededTitleText2;

		public Text neededAmountText2;

		public Text possessionTitleText2;

		public Text possessionAmountText2;

		public Text upgradeButtonText;

		public Image upgradeButtonImage;

		public Sprite levelUpSprite;

		public Sprite disableSprite;

		public GameObject closeButton;

		private MemoryMenuPopup memoryMenu;

		private MemoryData memoryToExchange;

		/// <summary>
		/// This is a plain int, so upgrade costs are limited to int range, unlike the BigInteger
		/// candy amount in ReincarnationPopup.
		/// </summary>
		private int upgradeCost;

		private MemoryData memoryToUpgrae;

		private Transform upgradeEffect;
	}
}
