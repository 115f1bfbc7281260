/*
 * Popups for a toy game: a shop confirmation that either sends a real-money purchase to the
 * EasyMobile store or trades tickets or ribbons for a toy, a status list of buff and record
 * values, a localized system message, and a toy detail view with an equip and upgrade variant.
 * ToysDetailPopup fills the shared detail and stat fields, and both ShopConfirmPopup and
 * ToysEquipPopup call its ShowToysDetailData before adding their own controls. The show methods
 * store the menu, callbacks and slot index that the later button handlers depend on. Each handler
 * closes its popup before calling back into the menu.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Numerics;
using EasyMobile;
using TMPro;
using DG.Tweening;

namespace Mirror
{
	/// <summary>
	/// Confirms one shop item; ShowShopConfirm must run first, because OnPositive and both store
	/// handlers read shopMenu and currentToyData.
	/// </summary>
	public class ShopConfirmPopup : ToysDetailPopup
	{
		/// <summary>
		/// Subscribing to the static store events here and removing the handlers in OnDestroy keeps
		/// a destroyed popup from still being called.
		/// </summary>
		private void Start()
		{
			InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
			InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
		}

		private void OnDestroy()
		{
			InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
			InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		/// <summary>
		/// The shop menu supplies the toy and the exchange item; None means a store purchase. With
		/// Ticket, both icons show the ticket and the held amount is User.Ticket; any other item
		/// shows the ribbon and User.Ribbon.
		/// </summary>
		public void ShowShopConfirm(PopupController popupController, ShopMenuPopup shopMenu)
		{
			this.shopMenu = shopMenu;
			currentToyData = shopMenu.GetToysDataToGet();
			itemToExchange = shopMenu.GetItemToExchange();
			productName = currentToyData.productName;
			ShowToysDetailData(popupController, currentToyData, null, true);
			bool purchase = itemToExchange == EnumDict.GameItemType.None;
			confirmText.text = TextManager.Instance.GetText(purchase ? "SHOP_CONFIRM_DESCRIPTION_BUY" : "SHOP_CONFIRM_DESCRIPTION_EXCHANGE");
			positiveBtnText.text = TextManager.Instance.GetText("OK");
			cancelBtnText.text = TextManager.Instance.GetText("Cancel");
			priceText.gameObject.SetActive(purchase);
			// The price is written even when hidden, so the text never keeps an older toy's price.
			priceText.text = currentToyData.price.ToString();
			// An exchange shows what it costs and what the player holds of it.
			exchangeTextGroup.SetActive(!purchase);
			// The chained assignment gives the needed and the held icon the same sprite.
			neededItemIcon.sprite = possessionItemIcon.sprite = itemToExchange == EnumDict.GameItemType.Ticket ? ticketIcon : ribbonIcon;
			neededAmountText.text = currentToyData.amountToExchange.ToString();
			possessionAmountText.text = (itemToExchange == EnumDict.GameItemType.Ticket ? User.Ticket : User.Ribbon).ToString();
		}

		/// <summary>
		/// A purchase is left to the store, and the toy comes only with its answer; an exchange
		/// is paid in items at once.
		/// </summary>
		public void OnPositive()
		{
			if (itemToExchange == EnumDict.GameItemType.None)
			{
				// The popup stays open while the store answers; the result arrives through
				// PurchaseCompletedHandler or PurchaseFailedHandler.
				InAppPurchasing.Purchase(productName);
				return;
			}
			// Closing comes first, then the shop menu carries out the exchange itself.
			Close();
			shopMenu.OnExchange();
		}

		/// <summary>
		/// The toy granted is currentToyData from the last ShowShopConfirm, added once by id and
		/// saved before the popup closes; the product argument is not read.
		/// </summary>
		private void PurchaseCompletedHandler(IAPProduct product)
		{
			UserData.Instance.userToys.Add(currentToyData.id, 1);
			SaveController.Instance.SaveGame();
			Close();
			shopMenu.OnSucceedInPurchase();
		}

		/// <summary>
		/// The shop menu is told first, then a FailedToPurchase message opens while this popup
		/// stays open.
		/// </summary>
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

	/// <summary>
	/// Lists buff and record values through its scroll cells and runs the caller's callbacks on
	/// open and on close.
	/// </summary>
	public class StatusPopup : BasePopup
	{
		/// <summary>
		/// A row a buff (StatusBuffType from 1) and a row a record (UserRecordType from 1).
		/// </summary>
		public void ShowStatusData(PopupController popupController, Action openCallback, Action closeCallback)
		{
			this.closeCallback = closeCallback;
			for (int i = 0; i < statusCells.Length; i++)
			{
				// Cell 0 gets 1, cell 1 gets 2, and so on, matching enum values that start at 1;
				// each cell also receives this popup.
				statusCells[i].SetStatusData(i + 1, this);
			}
			for (int i = 0; i < recordCells.Length; i++)
			{
				recordCells[i].SetStatusData(i + 1, this);
			}
			// Runs only after every cell is filled.
			openCallback?.Invoke();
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

		/// <summary>
		/// The buff of that StatusBuffType in percent: the owned memories' buffs at their levels
		/// and the equipped toys' effects opened by their levels.
		/// </summary>
		public double GetStatusValue(int index)
		{
			// The index is cast straight to the enum, so index 2 means the StatusBuffType whose
			// value is 2.
			EnumDict.StatusBuffType buffType = (EnumDict.StatusBuffType)index;
			double value = 0;
			foreach (UserMemory userMemory in UserData.Instance.userMemories.userMemories)
			{
				if (MasterDataManager.GetMemoryDataById(userMemory.id).buffType == buffType)
				{
					// Each owned memory of this buff type adds its buff at its current level.
					value += TextManager.Instance.GetMemoryBuff(userMemory.id, userMemory.level);
				}
			}
			foreach (SupportData toyData in UserData.Instance.userToys.GetEquipedToysData())
			{
				// The level comes from the owned toy entry with the same id as the equipped toy.
				int level = UserData.Instance.userToys.userToys.Find(o => o.id == toyData.id).level;
				foreach (SupportEffectData effectData in toyData.effectDatas)
				{
					// An effect counts only once the toy reaches its openLevel: with openLevel 10,
					// a toy at level 9 adds nothing and one at level 10 adds the value. Two open
					// effects of 5 and 3 add up to 8.
					if (effectData.buffType == buffType && effectData.openLevel <= level)
					{
						value += effectData.value;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// The record of that UserRecordType, as far as the game keeps it (the login days, the
		/// furthest stage and the reincarnations); it counts no other.
		/// </summary>
		public double GetRecordValue(int index)
		{
			switch ((EnumDict.UserRecordType)index)
			{
				case EnumDict.UserRecordType.LoginBonusCount:
					return UserData.Instance.loginBonusChecks.Count;
				case EnumDict.UserRecordType.MaxEnemyReach:
					return (double)CurrentUser.Progress;
				case EnumDict.UserRecordType.ReincarnationCount:
					return CurrentUser.ReincarnationCount;
				// Record types not listed here show 0.
				default:
					return 0;
			}
		}

		public void OnClose()
		{
			Close();
			// The popup closes before the callback runs, so the callback sees it closed.
			closeCallback?.Invoke();
		}

		private Action closeCallback;

		public StatusScrollCell[] statusCells;

		public RecordScrollCell[] recordCells;
	}

	/// <summary>
	/// Shows a localized message chosen by message type and runs an optional action on OK.
	/// </summary>
	public class SystemMessagePopup : BasePopup
	{
		public void ShowSystemMessage(PopupController popupController, EnumDict.SystemMessageType type, Action onClose)
		{
			this.onClose = onClose;
			titleText.text = TextManager.Instance.GetText("SystemMessageTitle");
			// The key is "SystemMessage" followed by the enum name, so FailedToPurchase reads
			// "SystemMessageFailedToPurchase".
			messageText.text = TextManager.Instance.GetText("SystemMessage" + type);
			buttonText.text = TextManager.Instance.GetText("OK");
		}

		public void OnClick()
		{
			Close();
			// Closes first, then the caller's action runs.
			onClose?.Invoke();
		}

		private Action onClose;

		public Text titleText;

		public Text messageText;

		public Text buttonText;
	}

	/// <summary>
	/// Shows a toy's name, level, rarity, stats and effects; subclasses extend SetDetail and add
	/// their own controls.
	/// </summary>
	public class ToysDetailPopup : BaseDetailPopup
	{
		/// <summary>
		/// A toy not owned (from the shop or a reward) shows at level 1.
		/// </summary>
		public void ShowToysDetailData(PopupController popupController, SupportData toyData, Action closeCallback, bool showOnOtherPopup)
		{
			currentToyData = toyData;
			// Find returns null when the player does not own the toy, which selects level 1 below.
			UserToy userToy = UserData.Instance.userToys.userToys.Find(o => o.id == toyData.id);
			currentToyLevel = userToy == null ? 1 : userToy.level;
			// SetDetail is virtual, so this call also runs the subclass additions, such as the
			// equip popup's upgrade area.
			SetDetail();
			SetStatus();
			clickable = true;
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		protected virtual void SetDetail()
		{
			nameTxt.text = Utils.GetToysNameString(currentToyData.id);
			Utils.SetLevelTextValueAndColorWithSlash(ref levelTxt, currentToyLevel, currentToyData.maxLevel);
			for (int i = 0; i < stars.Length; i++)
			{
				// With rarity 3 and five star objects, the first three show and the last two are
				// hidden.
				stars[i].SetActive(i < currentToyData.rarity);
			}
			explainTxt.text = Utils.GetToysDescString(currentToyData.id);
		}

		/// <summary>
		/// The attribute, the attack rate at the level, the interval, and each effect with the
		/// level that opens it.
		/// </summary>
		protected void SetStatus()
		{
			attributeTxt.text = TextManager.Instance.GetText("name_toy_property_common");
			attributeValueTxt.text = Utils.GetAttributeName(currentToyData.attributeType);
			dmgTxt.text = TextManager.Instance.GetText("sort_role_attack");
			dmgPointTxt.text = TextManager.Instance.GetToysDamage(currentToyData.id, currentToyLevel).ToString();
			attackIntervalTxt.text = TextManager.Instance.GetText("name_toy_interval");
			// The interval is placed into a localized template rather than shown as a bare number.
			attackIntervelValueTxt.text = string.Format(TextManager.Instance.GetText("popup_shopAmount_text_time"), currentToyData.attackInterval);
			for (int i = 0; i < buffTexts.Length; i++)
			{
				// Text slots beyond the toy's effects are emptied: two effects and four texts
				// leave the last two blank. An effect with openLevel 5 and value 10 reads "Lv.5
				// <buff name> +10%", with the buff name keyed by the buff type's number.
				SupportEffectData effectData = i < currentToyData.effectDatas.Length ? currentToyData.effectDatas[i] : null;
				buffTexts[i].text = effectData == null ? string.Empty : string.Format("Lv.{0} {1} +{2}%", effectData.openLevel, TextManager.Instance.GetText("ui_statuspopup_text_" + (int)effectData.buffType), effectData.value);
			}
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
		/// ShopConfirmPopup fills this from the toy data and sends it to the store in OnPositive.
		/// </summary>
		[HideInInspector]
		public string productName;

		protected SupportData currentToyData;

		protected int currentToyLevel;

		protected bool clickable = false;
	}

	/// <summary>
	/// Opened to equip or to unequip a toy; the matching show method binds the ToysMenuPopup
	/// callbacks that the buttons use later.
	/// </summary>
	public class ToysEquipPopup : ToysDetailPopup
	{
		private void Awake()
		{
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
		}

		/// <summary>
		/// Stops the slot shake and returns the pooled effect so neither outlives the popup.
		/// </summary>
		public override void Close()
		{
			base.Close();
			StopSlotAnimation();
			DespawnUpgradeEffect();
		}

		public void ShowToysDetailDataAndUnequip(PopupController popupController, SupportData toyData, ToysMenuPopup toysMenu, int selectedIndex)
		{
			unequipCallback = toysMenu.UnequipToy;
			modifyInfo = toysMenu.ReloadData;
			// Keeps the slot the toy already sits in, which is later passed to UnequipToy.
			selectedSlotIndex = selectedIndex;
			ShowToysDetailData(popupController, toyData, null, true);
			unequipButton.SetActive(true);
			equipButton.SetActive(false);
		}

		public void ShowToysDetailDataAndEquip(PopupController popupController, SupportData toyData, ToysMenuPopup toysMenu)
		{
			// The closure keeps toyData; the slot is chosen later in OnSelectSlot.
			equipCallback = delegate (int slot) { toysMenu.EquipToy(toyData, slot); };
			modifyInfo = toysMenu.ReloadData;
			// -1 means no slot has been chosen yet.
			selectedSlotIndex = -1;
			ShowToysDetailData(popupController, toyData, null, true);
			unequipButton.SetActive(false);
			equipButton.SetActive(true);
		}

		protected override void SetDetail()
		{
			base.SetDetail();
			equipButtonTxt.text = TextManager.Instance.GetText("TOYS_EQUIP");
			unequipButtonTxt.text = TextManager.Instance.GetText("TOYS_UNEQUIP");
			// Every refresh, including one after an upgrade, hides the slot picker.
			editUIObject.SetActive(false);
			SetUpgradeArea();
		}

		/// <summary>
		/// The next level's cost in coins, or none at the toy's max level; the button shows the
		/// break-limit sprite when the next level is a break-limit one, and is disabled at the max
		/// level or with too few coins.
		/// </summary>
		private void SetUpgradeArea()
		{
			// At max level the cost is not recomputed, so upgradeCost keeps its old value;
			// OnClickUpgrade checks the level before spending.
			bool maxLevel = currentToyLevel >= currentToyData.maxLevel;
			upgradeHeaderTxt.text = upgradeButtonTxt.text = TextManager.Instance.GetText("TOYS_UPGRADE");
			requiredItemTxt.text = TextManager.Instance.GetText("ITEM_NEEDED");
			noRequiredItemTxt.text = TextManager.Instance.GetText("MAX_LEVEL");
			requiredItemValueObject.SetActive(!maxLevel);
			noRequiredItemTxt.gameObject.SetActive(maxLevel);
			if (maxLevel)
			{
				upgradeButtonImage.sprite = disableSprite;
				return;
			}
			upgradeCost = popupController.upgradeCostCalcController.GetNextToysLevelUpCost(currentToyData.id);
			requiredItemValueTxt.text = BigNumberUtil.ToBigNumber(upgradeCost.ToString());
			// Coins are checked first, then the break-limit case for the next level. At level 9,
			// where level 10 is break-limit and coins suffice, the button shows breakLimitSprite.
			upgradeButtonImage.sprite = User.Coin < upgradeCost ? disableSprite : popupController.upgradeCostCalcController.IsBreakLimit(currentToyLevel + 1) ? breakLimitSprite : levelUpSprite;
		}

		private void PlayUpgradeEffect()
		{
			// Despawns any earlier effect so only one plays at a time.
			DespawnUpgradeEffect();
			upgradeEffect = Utils.CallInPool(Res.FX_TOYS_UPGRADE, Consts.POOL_PARTICLES, contents, UnityEngine.Vector3.zero);
		}

		private void DespawnUpgradeEffect()
		{
			if (upgradeEffect != null)
			{
				Utils.DespawnInPool(Consts.POOL_PARTICLES, upgradeEffect);
				upgradeEffect = null;
			}
		}

		/// <summary>
		/// The slot choice: the toy to equip, and the slots to tap.
		/// </summary>
		private void SetEditDataUI()
		{
			editUIObject.SetActive(true);
			explainText.text = TextManager.Instance.GetText("TOYS_EQUIP_EXPLAIN");
			selectedToysIcon.SetToysIcon(currentToyData, currentToyLevel, null);
			cancelButtonTxt.text = TextManager.Instance.GetText("Cancel");
		}

		private void StartSlotAnimation()
		{
			StopSlotAnimation();
			slotTweens = new DG.Tweening.Sequence[targetToysParents.Length];
			for (int i = 0; i < targetToysParents.Length; i++)
			{
				// Each slot parent gets its own shake sequence, and -1 makes it loop until killed.
				slotTweens[i] = Utils.SetSlotShakeAnimation(targetToysParents[i]).SetLoops(-1);
			}
		}

		private void StopSlotAnimation()
		{
			if (slotTweens == null)
			{
				return;
			}
			foreach (DG.Tweening.Sequence slotTween in slotTweens)
			{
				// Kill(true) completes each sequence first, so the slots settle at the tween's end
				// state.
				slotTween.Kill(true);
			}
			// Clearing the array lets Close and OnCancelEquip call this again without harm.
			slotTweens = null;
		}

		public void OnClickEquip()
		{
			SetEditDataUI();
			StartSlotAnimation();
		}

		public void OnCancelEquip()
		{
			StopSlotAnimation();
			editUIObject.SetActive(false);
		}

		public void OnSelectSlot(int selectedIndex)
		{
			selectedSlotIndex = selectedIndex;
			// The chosen slot is stored before closing, since the equip callback reads it.
			OnCloseWithEquipAction();
		}

		public void OnClickUnequip()
		{
			OnCloseWithUnequipAction();
		}

		/// <summary>
		/// Spends the next level's cost in coins and raises the toy one level, up to its max
		/// level; with too few coins nothing changes.
		/// </summary>
		public void OnClickUpgrade()
		{
			// The level check runs before UseCoin, so coins are never spent at max level.
			if (currentToyLevel >= currentToyData.maxLevel || !popupController.gameItemController.UseCoin(upgradeCost))
			{
				return;
			}
			UserData.Instance.userToys.LevelUp(currentToyData.id);
			currentToyLevel++;
			// Damage is recalculated for the new level before the game is saved.
			popupController.damageCalcController.CalculateFinalDamage();
			SaveController.Instance.SaveGame();
			// The sound is chosen by the new level: reaching a break-limit level plays the
			// limit-break sound.
			SoundManager.Instance.PlaySE(popupController.upgradeCostCalcController.IsBreakLimit(currentToyLevel) ? EnumDict.ACIndex.SE_LIMIT_BREAK : EnumDict.ACIndex.SE_TOYS_LEVELUP);
			// Redraws the level, the next cost and the button sprite for the new level.
			SetDetail();
			SetStatus();
			PlayUpgradeEffect();
			// Reloads the toys menu; it is bound by either show method.
			modifyInfo();
		}

		public void OnClickCloseButton()
		{
			Close();
		}

		private void OnCloseWithEquipAction()
		{
			Close();
			// Closes first, then equips into the chosen slot through the bound callback.
			equipCallback(selectedSlotIndex);
		}

		private void OnCloseWithUnequipAction()
		{
			Close();
			unequipCallback(selectedSlotIndex);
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

		[Header("Edit UI")]
		public GameObject editUIObject;

		public Text explainText;

		public Transform[] targetToysParents;

		public ToysIcon selectedToysIcon;

		public Text cancelButtonTxt;

		private System.Action modifyInfo;

		private System.Action<int> unequipCallback;

		private System.Action<int> equipCallback;

		private int selectedSlotIndex = -1;

		private float editUIPosX;

		private DG.Tweening.Sequence[] slotTweens;

		private Transform upgradeEffect;

		/// <summary>
		/// SetUpgradeArea sets this and OnClickUpgrade spends it, so the upgrade area must be drawn
		/// before an upgrade.
		/// </summary>
		private BigInteger upgradeCost;
	}

}
