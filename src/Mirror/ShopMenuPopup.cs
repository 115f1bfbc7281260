/*
 * Shows a shop with two tabs: toys bought for money and toys exchanged for tickets or ribbons.
 * Open loads the toy data with ListReloadData as its callback, shows the restore button only once
 * the purchase mission is completed, and selects the purchase tab. A purchase or exchange click
 * stores the chosen toy and currency in fields, then opens the confirm popup with this instance,
 * which can read them back through the getters. OnSucceedInPurchase and OnExchange then act on
 * that stored toy, raise its count, reload both lists and show its details.
 */
using System;
using EasyMobile;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Mirror
{
	public class ShopMenuPopup : BaseMenuPopup
	{
		public ToggleGroup toggleGroup;
		public ToggleTabController[] toggles;

		public ShopListController purchaseList;
		public ShopListController exchangeList;

		public GameObject buttonRestorePurchase;
		public Text buttonRestoreText;

		/// <summary>
		/// This starts as an empty array, so Close finds no owned product until it is filled.
		/// </summary>
		[HideInInspector]
		public IAPProduct[] products = new IAPProduct[0];

		private bool clickable;

		/// <summary>
		/// It is set by the purchase and exchange clicks and read by the success and exchange
		/// handlers, which throw if it is still null.
		/// </summary>
		private SupportData toysDataToGet;

		/// <summary>
		/// None marks a money purchase; otherwise it is the currency to spend.
		/// </summary>
		private EnumDict.GameItemType itemToExchange;

		private void Start()
		{

		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			clickable = true;
			ToysDataLoader.LoadToysDataList(ListReloadData);
			if (MissionManager.instance.IsPurchaseMissionCompleted())
			{
				buttonRestorePurchase.SetActive(true);
				buttonRestoreText.text = LocalizationHelper.GetText(LocalizationKey.RESTORE_HANDLE, "пак╘Ш╢В║Ъ");
			}
			else
			{
				buttonRestorePurchase.SetActive(false);
			}
			toggles[(int)ShopTabType.Purchase].isOn = true;
		}

		public override void Close()
		{
			// The popup stays open when the product with id "20.fury_12" is owned and either auto
			// BP is off or no auto skill exists; in every other case it closes.
			bool flag = false;
			for (int i = 0; i < this.products.Length; i++)
			{
				if (products[i] != null && this.products[i].id == "20.fury_12")
				{
					// The as cast yields null for an item that is not a UnityIAPProduct.
					if (products[i].iapItem != null && PurchaseManager.instance.IsOwned(products[i].iapItem as UnityIAPProduct))
					{
						flag = true;
						break;
					}
				}
			}
			if (flag && (PlayerManager.instance.playerData.useAutoBP == false || PlayerManager.instance.HasAutoSkill() == false))
			{
			}
			else
			{
				base.Close();
			}
		}

		public string GetToyAttackValue(int id, int level)
		{
			return TextManager.Instance.GetToysDamage(id, level).ToString();
		}

		private void AddToys(SupportData toysData)
		{
			ListReloadData();
		}

		private void ListReloadData()
		{
			// Purchase lists buyable toys with ids below 100; exchange lists any toy with a
			// positive exchange price, so one toy can appear in both.
			SupportData[] purchaseToys = Array.FindAll(MasterDataManager.GetAllSupportData(), x => x.enableToBuy && x.id < 100);
			SupportData[] exchangeToys = Array.FindAll(MasterDataManager.GetAllSupportData(), x => x.amountToExchange > 0);
			purchaseList.ReloadData(purchaseToys);
			exchangeList.ReloadData(exchangeToys);
		}

		public void SetTabBadgeVisiblity(EnumDict.ShopType shopType, bool visible)
		{
			
		}

		public SupportData GetToysDataToGet()
		{
			return toysDataToGet;
		}

		public EnumDict.GameItemType GetItemToExchange()
		{
			return itemToExchange;
		}

		private void ShowConfirmPopup()
		{
			popupController.OpenShopConfirmPopup(this);
		}

		public void OnClosePopup()
		{
			Close();
		}

		public void OnToggleChanged(int index)
		{
			purchaseList.gameObject.SetActive(toggles[(int)ShopTabType.Purchase].isOn);
			exchangeList.gameObject.SetActive(toggles[(int)ShopTabType.Exchange].isOn);
		}

		public void ShowLoading()
		{
			
		}

		public void HideLoading()
		{
			
		}

		/// <summary>
		/// Owned counts are indexed by id minus 1, so id 1 reads slot 0; a count of zero or less is
		/// shown as "0" before formatting.
		/// </summary>
		public void OnClickToysIcon(SupportData toysData)
		{
			int[] itemDataArray = PlayerManager.instance.GetItemDataArray(1);
			string value = itemDataArray[toysData.id - 1].ToString();
			if (itemDataArray[toysData.id - 1] <= 0)
			{
				value = "0";
			}
			// The "#,###" format adds thousands separators, for example 12345 becomes "12,345".
			string detail = string.Format("{0:#,###}", long.Parse(value));
			string description;
			// The description depends on the item type: a name for toys and gifts, the attack
			// value for coins, the result text for the other types.
			if (toysData.itemType == EnumDict.ItemType.토이 || toysData.itemType == EnumDict.ItemType.선물)
			{
				description = LocalizationHelper.GetText(toysData.nameKey);
			}
			else if (toysData.itemType == EnumDict.ItemType.코인)
			{
				description = LocalizationHelper.GetText(toysData.resultKey, GetToyAttackValue(toysData.id, toysData.level));
			}
			else
			{
				if (toysData.itemType == EnumDict.ItemType.엑셀)
				{
					description = LocalizationHelper.GetText(toysData.resultKey);
				}
				else
				{
					string text = toysData.resultValue.ToString();
					if (toysData.resultKey == EnumDict.GameItemType.FuryCoin.ToString())
					{
						text = "+" + text.ToUpper();
					}
					// The result value gets thousands separators before it fills the text, for
					// example 1500 becomes "1,500".
					string replace = string.Format("{0:#,###}", long.Parse(text.ToUpper()));
					description = LocalizationHelper.GetText(toysData.resultKey, replace);
				}
			}
			popupController.toysDetailPopup.Open(toysData, detail, description);
		}

		/// <summary>
		/// The confirm popup opens only for ids below 14 or from 15 to 20; for id 14 or above 20
		/// the fields are set and nothing is shown.
		/// </summary>
		public void OnClickPurchase(SupportData toysData)
		{
			toysDataToGet = toysData;
			itemToExchange = EnumDict.GameItemType.None;
			if (toysData.id < 14)
			{
				ShowConfirmPopup();
				return;
			}
			if (15 <= toysData.id && toysData.id <= 20)
			{
				ShowConfirmPopup();
				return;
			}
		}

		public void OnClickExchange(SupportData toysData, EnumDict.GameItemType itemType)
		{
			toysDataToGet = toysData;
			itemToExchange = itemType;
			popupController.OpenShopConfirmPopup(this);
		}

		public void OnRestorePurchase()
		{
			PurchaseManager.instance.RestorePurchase(RestoreCompletedHandler, RestoreFailedHandler);
		}

		public void OnSucceedInPurchase()
		{
			LogManager.Instance.LogEventSucceedInPurchase(toysDataToGet.productName);
			PlayerManager.instance.playerData.purchaseCount[toysDataToGet.id - 1]++;
			HapticManager.HapticMedium();
			ListReloadData();
			popupController.achievementPopup.OpenToysDetails(toysDataToGet);
		}

		public void OnFailToPurchase()
		{
			HideLoading();
		}

		/// <summary>
		/// Any currency other than Ticket is paid in ribbons. If that spend fails, a lack message
		/// shows and nothing else changes; otherwise the count, the toy and a save follow.
		/// </summary>
		public void OnExchange()
		{
			bool ticket = itemToExchange == EnumDict.GameItemType.Ticket;
			if (!(ticket ? popupController.gameItemController.UseTicket(toysDataToGet.amountToExchange) : popupController.gameItemController.UseRibbon(toysDataToGet.amountToExchange)))
			{
				popupController.OpenSystemMessagePopup(ticket ? EnumDict.SystemMessageType.LackOfTicket : EnumDict.SystemMessageType.LackOfRibbon);
				return;
			}
			PlayerManager.instance.playerData.exchangeCount[toysDataToGet.id - 1]++;
			PlayerManager.instance.AddToy(toysDataToGet, 1);
			SaveController.Instance.SaveGame();
			HapticManager.HapticMedium();
			ListReloadData();
			popupController.achievementPopup.OpenToysDetails(toysDataToGet);
		}
		
		/// <summary>
		/// Passed to RestorePurchase as its success callback, with RestoreFailedHandler below as
		/// its failure callback.
		/// </summary>
		private void RestoreCompletedHandler()
		{
			HideLoading();
			popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.RestorePurchaseSuccess);
		}

		private void RestoreFailedHandler()
		{
			HideLoading();
			popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.RestorePurchaseError);
		}

		private enum ShopTabType
		{
			Purchase,
			Exchange
		}
	}
}
