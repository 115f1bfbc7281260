/*
 * Fills one shop row from a SupportData item and sends its button clicks back to the owning
 * ShopListController. SetData first stores the controller and item and sets the sold-out state. It
 * then fills the stat labels and button visibility for the item's support type, sets the icon's
 * owned-copy count and deployed marker, and finally hides the buttons again for sold-out items.
 * Equipment items never count as sold out in these checks. The click handlers read the stored
 * item, so SetData must run before any of them.
 */
using Mirror;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class ShopScrollCell : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
	{
		private readonly string RIBBON_EXPLAIN_TEXT_FORMAT = "{0} {1}\n/ {2}";

		private readonly Vector2 EXCHANGE_UI_POSITION = new Vector2(0f, 480f);

		public Text nameText;

		public ToysIcon toyIcon;

		public Text attackTitelText;

		public Text attackValueText;

		public Text intervalTitleText;

		public Text intervalValueText;

		public Text attributeTitleText;

		public Text attributeValueText;

		public Text ribbonExplainText;

		public Button purchaseButton;

		public Text priceText;

		public Image exchangeIcon;

		public Sprite ribbonSprite;

		public Sprite ticketSprite;

		public Button exchangeButton;

		public Image exchangeButtonImage;

		public Text exchangeValueText;

		public GameObject unavailableButton;

		public Sprite enableButtonSprite;

		public Sprite disableButtonSprite;

		public GameObject soldOutObject;

		public Transform positionChangeGroup;

		private ShopListController listController;

		/// <summary>
		/// Set by SetData and read by every click handler.
		/// </summary>
		private SupportData currentToysData;

		public void SetData(SupportData toysData, ShopListController listCon)
		{
			this.listController = listCon;
			this.currentToysData = toysData;

			// A sold-out item that is not Equipment shows the sold-out overlay in place of the
			// price; every other item shows the price.
			if (toysData.IsSoldOut() && toysData.supportType != EnumDict.ToysStatusType.Equipment)
			{
				this.soldOutObject.SetActive(true);
				this.priceText.gameObject.SetActive(false);
			}
			else
			{
				this.soldOutObject.SetActive(false);
				this.priceText.gameObject.SetActive(true);
			}

			this.nameText.text = toysData.toyName;

			EnumDict.ToysStatusType toysStatusType = toysData.supportType;
			// Each case rewrites all five stat labels, but there is no default case, so an enum
			// value without a case leaves whatever the cell showed before.
			switch (toysStatusType)
			{
				case EnumDict.ToysStatusType.Attack:
					this.attackTitelText.text = LanguageController.GetText("sort_role_attack");
					this.attackValueText.text = toysData.GetToysAttack().ToString();
					this.attributeValueText.text = toysData.GetAttributeDamageRatioString();
					this.intervalTitleText.text = LanguageController.GetText("name_toy_interval");
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_time"), toysData.GetToysAttackInterval());
					this.ribbonExplainText.gameObject.SetActive(false);
					this.purchaseButton.gameObject.SetActive(true);
					this.exchangeIcon.sprite = this.ribbonSprite;
					// The type here is Attack, so the cost is written only when the item is not
					// sold out.
					if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
					{
						this.SetCostVisual(toysData.GetPurchaseCost());
					}
					this.exchangeButton.gameObject.SetActive(true);
					this.exchangeButtonImage.sprite = this.enableButtonSprite;
					this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
					this.unavailableButton.SetActive(false);
					this.exchangeIcon.gameObject.SetActive(true);
					break;
				case EnumDict.ToysStatusType.Equipment:
					{
						this.attackTitelText.text = LanguageController.GetText("sort_role_asset");
						this.attackValueText.text = toysData.GetToysAttack().ToString();
						this.attributeValueText.text = toysData.GetAttributeDamageRatioString();
						Gamer player = User.instance.gamer;
						// Once the player has gained this item, the price and exchange button are
						// hidden and the unavailable button is shown; the purchase button is still
						// turned on further down.
						if (player.gainedToyTotal.Find((UserToy x) => x.itemIdx == this.currentToysData.itemIdx) != null)
						{
							this.priceText.gameObject.SetActive(false);
							this.ribbonExplainText.gameObject.SetActive(false);
							this.exchangeButton.gameObject.SetActive(false);
							this.exchangeButtonImage.sprite = this.enableButtonSprite;
							this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
							this.unavailableButton.SetActive(true);
						}
						else
						{
							this.ribbonExplainText.gameObject.SetActive(false);
							// The type here is Equipment, so the cost is always written.
							if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
							{
								this.SetCostVisual(toysData.GetPurchaseCost());
							}
							this.exchangeButton.gameObject.SetActive(true);
							this.exchangeIcon.gameObject.SetActive(false);
							this.exchangeButtonImage.sprite = this.enableButtonSprite;
							this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
							this.unavailableButton.SetActive(false);
						}
						this.intervalTitleText.text = LanguageController.GetText("name_toy_interval");
						this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_time"), toysData.GetToysAttackInterval());
						this.purchaseButton.gameObject.SetActive(true);
						break;
					}
				case EnumDict.ToysStatusType.Trap:
					this.attackTitelText.text = LanguageController.GetText("sort_role_shock");
					this.attackValueText.text = toysData.GetToysAttack().ToString();
					this.attributeValueText.text = toysData.GetAttributeTrapRatioString();
					this.intervalTitleText.text = LanguageController.GetText("name_toy_interval");
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_time"), toysData.GetToysAttackInterval());
					this.purchaseButton.gameObject.SetActive(true);
					this.ribbonExplainText.gameObject.SetActive(false);
					this.exchangeIcon.sprite = this.ribbonSprite;
					if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
					{
						this.SetCostVisual(toysData.GetPurchaseCost());
					}
					this.exchangeButton.gameObject.SetActive(true);
					this.exchangeButtonImage.sprite = this.enableButtonSprite;
					this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
					this.unavailableButton.SetActive(false);
					this.exchangeIcon.gameObject.SetActive(true);
					break;
				case EnumDict.ToysStatusType.Building:
					this.attackTitelText.text = LanguageController.GetText("sort_role_magic");
					this.attackValueText.text = toysData.GetToysAttack().ToString();
					this.attributeValueText.text = toysData.GetAttributeBuildingRatioString();
					this.intervalTitleText.text = LanguageController.GetText("name_toy_interval");
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_time"), toysData.GetToysAttackInterval());
					this.purchaseButton.gameObject.SetActive(true);
					this.ribbonExplainText.gameObject.SetActive(false);
					this.exchangeIcon.sprite = this.ribbonSprite;
					if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
					{
						this.SetCostVisual(toysData.GetPurchaseCost());
					}
					this.exchangeButton.gameObject.SetActive(true);
					this.exchangeButtonImage.sprite = this.enableButtonSprite;
					this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
					this.unavailableButton.SetActive(false);
					this.exchangeIcon.gameObject.SetActive(true);
					break;
				case EnumDict.ToysStatusType.Ribbon:
					{
						// Ribbon rows use RibbonData's category and effect values and show owned
						// copies against toysData.count. They offer only the exchange button, with
						// the ticket sprite, and hide purchase and price.
						this.attackTitelText.text = EnumDict.GetRibbonEffectText((toysData as RibbonData).ribbonCategory);
						this.attackValueText.text = string.Format(this.RIBBON_EXPLAIN_TEXT_FORMAT, (toysData as RibbonData).GetRibbonEffectValue().ToString(), (toysData as RibbonData).GetRibbonMaxEffect().ToString());
						this.attributeValueText.text = LanguageController.GetText("name_toy_property_common");
						this.intervalTitleText.text = LanguageController.GetText("sort_role_count");
						// FindAll returns an empty list when nothing matches, so ownedCount is 0 when no
						// copies are owned.
						List<UserToy> ownedCopies = User.instance.gamer.ownedToyTotal.FindAll((UserToy xv) => xv.itemIdx == toysData.itemIdx);
						int ownedCount = 0;
						if (ownedCopies != null)
						{
							ownedCount = ownedCopies.Count;
						}

						// For example, 2 owned copies with a count of 5 fills the format with 2
						// and 5.
						this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_ribbonAmount"), ownedCount, toysData.count);
						this.purchaseButton.gameObject.SetActive(false);
						this.priceText.gameObject.SetActive(false);
						this.ribbonExplainText.gameObject.SetActive(false);
						this.exchangeIcon.sprite = this.ticketSprite;
						this.unavailableButton.SetActive(false);
						this.exchangeButton.gameObject.SetActive(true);
						this.exchangeButtonImage.sprite = this.enableButtonSprite;
						this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
						this.exchangeButton.gameObject.SetActive(true);
						this.exchangeIcon.gameObject.SetActive(true);
						break;
					}
				case EnumDict.ToysStatusType.Object:
					this.attackTitelText.text = LanguageController.GetText("name_toy_total");
					// Object rows take total and interval straight from the underlying Toys data
					// rather than from the SupportData getters.
					this.attackValueText.text = (toysData.data as Toys).total.ToString();

					this.attributeValueText.text = toysData.GetAttributeDamageRatioString();

					this.intervalTitleText.text = LanguageController.GetText("name_toy_interval");
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_time"), (toysData.data as Toys).interval.ToString());
					this.ribbonExplainText.gameObject.SetActive(false);
					this.purchaseButton.gameObject.SetActive(true);
					this.exchangeIcon.sprite = this.ribbonSprite;
					if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
					{
						this.SetCostVisual(toysData.GetPurchaseCost());
					}
					this.exchangeButton.gameObject.SetActive(true);
					this.exchangeButtonImage.sprite = this.enableButtonSprite;
					this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
					this.unavailableButton.SetActive(false);
					this.exchangeIcon.gameObject.SetActive(true);
					break;
				case EnumDict.ToysStatusType.ObjectUpgrade:
					this.attackTitelText.text = LanguageController.GetText("name_toy_damageUpgrade");
					// Upgrade rows show the damage upgrade level, the output of one more level
					// (GetUpgradeOutput(1)) and the interval values, each through the same upgrade
					// format.
					this.attackValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_upgrade"), toysData.upgradeLevel);
					this.attributeValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_upgrade"), toysData.GetUpgradeOutput(1));
					this.intervalTitleText.text = LanguageController.GetText("name_toy_intervalUpgrade");
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_upgrade"), toysData.upgradeIntervalLevel);
					this.intervalValueText.text = string.Format(LanguageController.GetText("popup_shopAmount_text_upgrade"), toysData.GetUpgradeIntervalOutput());
					this.ribbonExplainText.gameObject.SetActive(false);
					this.purchaseButton.gameObject.SetActive(true);
					this.exchangeIcon.sprite = this.ribbonSprite;
					if (!toysData.IsSoldOut() || toysStatusType == EnumDict.ToysStatusType.Equipment)
					{
						this.SetCostVisual(toysData.GetPurchaseCost());
					}
					this.exchangeButton.gameObject.SetActive(true);
					this.exchangeButtonImage.sprite = this.enableButtonSprite;
					this.exchangeValueText.text = LanguageController.GetText("popup_shopAmount_text_refund");
					this.unavailableButton.SetActive(false);
					this.exchangeIcon.gameObject.SetActive(true);
					break;
			}

			// For items other than ribbons, the gamer's toys are sorted on every call, owned
			// copies of this item set the icon's merge count (with needHighlightNumber passed
			// along), and the icon is marked fixed if any copy is deployed.
			if (toysData.supportType != EnumDict.ToysStatusType.Ribbon)
			{
				Gamer.instance.SortUserToysData(EnumDict.GameResultToyNum.Satellite);
				List<UserToy> ownedAllToys = Gamer.instance.sortedUserToys.FindAll((UserToy xv) => xv.itemIdx == toysData.itemIdx);
				this.toyIcon.SetMergeCount(ownedAllToys.Count, toysData.data.needHighlightNumber);
				// Find returns null when no copy is deployed, which selects SetFixOff.
				UserToy userToy = ownedAllToys.Find((UserToy o) => o.isDeploy == true);
				if (userToy != null)
				{
					this.toyIcon.SetFixOn(userToy);
				}
				else
				{
					this.toyIcon.SetFixOff();
				}
			}
			else
			{
				// Ribbons always show a merge count of 1.
				this.toyIcon.SetMergeCount(1);
			}
			// Clicks on the icon go through OnClickToysIcon to the controller's OnClickToysCell,
			// with the icon's own data.
			this.toyIcon.SetData(toysData.data, delegate (SupportData tData) { this.OnClickToysIcon(tData); });
			// This check runs after the switch so that it overrides the buttons each case turned
			// on: sold-out items that are not Equipment end with the purchase, exchange and
			// unavailable buttons all hidden.
			if (toysData.IsSoldOut() && toysData.supportType != EnumDict.ToysStatusType.Equipment)
			{
				this.purchaseButton.gameObject.SetActive(false);
				this.exchangeButton.gameObject.SetActive(false);
				this.unavailableButton.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the cost on the price text.
		/// </summary>
		private void SetCostVisual(decimal cost)
		{
			// decimal.ToString uses the current culture, so digit separators follow the device
			// locale.
			this.priceText.text = cost.ToString();
		}

		/// <summary>
		/// Returns true when the item's count covers the amount; for example, count 3 with amount 3
		/// gives true and amount 4 gives false.
		/// </summary>
		private bool CheckExchangeItemAmount(int amountToExchange)
		{
			return this.currentToysData.count >= amountToExchange;
		}

		private void OnClickToysIcon(SupportData toysData)
		{
			this.listController.OnClickToysCell(toysData);
		}

		/// <summary>
		/// OnDetail, OnPurchase and OnExchange each pass the item stored by the last SetData call
		/// to the controller.
		/// </summary>
		public void OnDetail()
		{
			this.listController.OnClickToysCell(this.currentToysData);
		}

		public void OnPurchase()
		{
			this.listController.OnActivePurchasePopup(this.currentToysData);
		}

		public void OnExchange()
		{
			this.listController.OnActiveExchangePopup(this.currentToysData);
		}
	}
}
