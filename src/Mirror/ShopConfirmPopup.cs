using System;
using UnityEngine.UI;
using UnityEngine;
using System.Numerics;
using EasyMobile;
using TMPro;

namespace Mirror
{
	/// <summary>
	/// Derives from ToysDetailPopup, so it carries all of that class's detail fields along with the
	/// SetDetail hook.
	/// </summary>
	public class ShopConfirmPopup : ToysDetailPopup
	{
		private void Start()
		{
			InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
			InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		public void ShowShopConfirm(PopupController popupController, ShopMenuPopup shopMenu)
		{
			this.shopMenu = shopMenu;
			currentToyData = shopMenu.GetToysDataToGet();
			itemToExchange = shopMenu.GetItemToExchange();
			productName = currentToyData.productName;
		}

		/// <summary>
		/// A purchase is left to the store, and the toy comes only with its answer; an exchange
		/// is paid in items at once.
		/// </summary>
		public void OnPositive()
		{
			if (itemToExchange == EnumDict.GameItemType.None)
			{
				InAppPurchasing.Purchase(productName);
				return;
			}
			Close();
			shopMenu.OnExchange();
		}

		private void PurchaseCompletedHandler(IAPProduct product)
		{
			UserData.Instance.userToys.Add(currentToyData.id, 1);
			Close();
			shopMenu.OnSucceedInPurchase();
		}

		private void PurchaseFailedHandler(IAPProduct product)
		{
			shopMenu.OnFailToPurchase();
			popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.FailedToPurchase);
		}

		public void OnCancel()
		{
			Close();
		}

		public Text confirmText;

		public Text positiveBtnText;

		public Text cancelBtnText;

		public Text priceText;

		public GameObject exchangeTextGroup;

		public Text neededTitleText;

		public Image neededItemIcon;

		public Text neededAmountText;

		public Text possessionTitleText;

		public Image possessionItemIcon;

		public Text possessionAmountText;

		public Sprite ribbonIcon;

		public Sprite ticketIcon;

		private ShopMenuPopup shopMenu;

		private EnumDict.GameItemType itemToExchange;
	}

	public class StatusPopup : BasePopup
	{
		public void ShowStatusData(PopupController popupController, Action openCallback, Action closeCallback)
		{
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		public string GetCurrentToysDPS()
		{
			return null;
		}

		public float GetCurrentSpawnRate(EnumDict.StatusBuffType buffType)
		{
			return default(float);
		}

		public double GetStatusValue(int index)
		{
			return default(double);
		}

		public void OnClose()
		{
		}

		public StatusScrollCell[] statusCells;

		public RecordScrollCell[] recordCells;
	}

	public class SystemMessagePopup : BasePopup
	{
		public void ShowSystemMessage(PopupController popupController, EnumDict.SystemMessageType type, Action onClose)
		{
			this.onClose = onClose;
			titleText.text = TextManager.Instance.GetText("SystemMessageTitle");
			messageText.text = TextManager.Instance.GetText("SystemMessage" + type);
			buttonText.text = TextManager.Instance.GetText("OK");
		}

		public void OnClick()
		{
			Close();
			onClose?.Invoke();
		}

		private Action onClose;

		public Text titleText;

		public Text messageText;

		public Text buttonText;
	}

	/// <summary>
	/// Base class for ShopConfirmPopup and ToysEquipPopup. SetDetail is virtual so each subclass
	/// can replace how the detail view is filled.
	/// </summary>
	public class ToysDetailPopup : BaseDetailPopup
	{
		public void ShowToysDetailData(PopupController popupController, SupportData toyData, Action closeCallback, bool showOnOtherPopup)
		{
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		protected virtual void SetDetail()
		{
		}

		protected void SetStatus()
		{
		}

		public Transform supportTransform;

		public SupportBehavior supportBehavior;

		public GameObject[] stars;

		public Text nameTxt;

		public TextMeshProUGUI levelTxt;

		public Text[] buffTexts;

		public Text explainTxt;

		public Text attributeTxt;

		public Text attributeValueTxt;

		public Text dmgTxt;

		public Text dmgPointTxt;

		public Text attackIntervalTxt;

		public Text attackIntervelValueTxt;

		/// <summary>
		/// Hidden from the Inspector, so any value must come from code or from data serialized
		/// earlier.
		/// </summary>
		[HideInInspector]
		public string productName;

		protected SupportData currentToyData;

		protected int currentToyLevel;

		/// <summary>
		/// Starts false, and subclasses share this flag.
		/// </summary>
		protected bool clickable = false;
	}

	public class ToysEquipPopup : ToysDetailPopup
	{
		private void Awake()
		{
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		public override void Close()
		{
			base.Close();
		}

		public void ShowToysDetailDataAndUnequip(PopupController popupController, SupportData toyData, ToysMenuPopup toysMenu, int selectedIndex)
		{
		}

		/// <summary>
		/// Unlike the unequip variant, this takes no slot index. OnSelectSlot is the member that
		/// receives one.
		/// </summary>
		public void ShowToysDetailDataAndEquip(PopupController popupController, SupportData toyData, ToysMenuPopup toysMenu)
		{
		}

		protected override void SetDetail()
		{
		}

		private void SetUpgradeArea()
		{
		}

		private void PlayUpgradeEffect()
		{
		}

		private void DespawnUpgradeEffect()
		{
		}

		private void SetEditDataUI()
		{
		}

		private void StartSlotAnimation()
		{
		}

		private void StopSlotAnimation()
		{
		}

		public void OnClickEquip()
		{
		}

		public void OnCancelEquip()
		{
		}

		public void OnSelectSlot(int selectedIndex)
		{
		}

		public void OnClickUnequip()
		{
		}

		public void OnClickUpgrade()
		{
		}

		public void OnClickCloseButton()
		{
		}

		private void OnCloseWithEquipAction()
		{
		}

		private void OnCloseWithUnequipAction()
		{
		}

		public GameObject unequipButton;

		public GameObject equipButton;

		public Text upgradeHeaderTxt;

		public Text requiredItemTxt;

		public GameObject requiredItemValueObject;

		public Text noRequiredItemTxt;

		public Text requiredItemValueTxt;

		public Text upgradeButtonTxt;

		public Image upgradeButtonImage;

		public Transform contents;

		public Text unequipButtonTxt;

		public Text equipButtonTxt;

		public Sprite levelUpSprite;

		public Sprite breakLimitSprite;

		public Sprite disableSprite;

		/// <summary>
		/// The header only groups the fields below in the Inspector. It has no effect at runtime.
		/// </summary>
		[Header("Edit UI")]
		public GameObject editUIObject;

		public Text explainText;

		public Transform[] targetToysParents;

		public ToysIcon selectedToysIcon;

		public Text cancelButtonTxt;

		private System.Action modifyInfo;

		private System.Action<int> unequipCallback;

		private System.Action<int> equipCallback;

		/// <summary>
		/// -1 lies outside any valid array index, so it cannot be taken for a real slot.
		/// </summary>
		private int selectedSlotIndex = -1;

		private float editUIPosX;

		private DG.Tweening.Sequence[] slotTweens;

		private Transform upgradeEffect;

		/// <summary>
		/// BigInteger has no fixed upper bound, so this cost cannot wrap the way a long would.
		/// </summary>
		private BigInteger upgradeCost;
	}

}
