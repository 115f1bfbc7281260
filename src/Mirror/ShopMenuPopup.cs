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

		[HideInInspector]
		public IAPProduct[] products;

		private bool clickable;

		private SupportData toysDataToGet;

		private EnumDict.GameItemType itemToExchange;

		private void Start()
		{
			InAppPurchasing.RestoreCompleted += RestoreCompletedHandler;
			InAppPurchasing.RestoreFailed += RestoreFailedHandler;
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			clickable = true;
			ListReloadData();
			buttonRestorePurchase.SetActive(true);
			buttonRestoreText.text = TextManager.Instance.GetText("RESTORE_HANDLE");
			toggles[0].isOn = true;
		}

		public override void Close()
		{
			base.Close();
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
			SupportData[] array = Array.FindAll(MasterDataManager.GetAllSupportData(), x => x.enableToBuy && x.id < 100);
			SupportData[] array2 = Array.FindAll(MasterDataManager.GetAllSupportData(), x => x.amountToExchange > 0);
			purchaseList.ReloadData(array);
			exchangeList.ReloadData(array2);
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
			purchaseList.gameObject.SetActive(toggles[0].isOn);
			exchangeList.gameObject.SetActive(toggles[1].isOn);
		}

		public void ShowLoading()
		{
			
		}

		public void HideLoading()
		{
			
		}

		public void OnClickToysIcon(SupportData toysData)
		{
			popupController.OpenToysDetailPopup(toysData, null, true);
		}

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
			InAppPurchasing.RestorePurchases();
		}

		public void OnSucceedInPurchase()
		{
			HapticController.Haptic(MoreMountains.NiceVibrations.HapticTypes.MediumImpact);
			ListReloadData();
			popupController.OpenItemGetPopupForToys(toysDataToGet, null);
		}

		public void OnFailToPurchase()
		{
			HideLoading();
		}

		public void OnExchange()
		{
			if (!popupController.gameItemController.UseRibbon(toysDataToGet.amountToExchange))
			{
				popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfRibbon);
				return;
			}
			UserData.Instance.userToys.Add(toysDataToGet.id, 1);
			HapticController.Haptic(MoreMountains.NiceVibrations.HapticTypes.MediumImpact);
			ListReloadData();
			popupController.OpenItemGetPopupForToys(toysDataToGet, null);
		}
		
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
