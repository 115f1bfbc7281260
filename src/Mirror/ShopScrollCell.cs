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

		private SupportData currentToysData;

		public void SetData(SupportData toysData, ShopListController listCon)
		{
			this.listController = listCon;
			this.currentToysData = toysData;

			this.soldOutObject.SetActive(false);
			this.priceText.gameObject.SetActive(true);

			this.nameText.text = Utils.GetToysNameString(toysData.id);
			this.attackTitelText.text = TextManager.Instance.GetText("sort_role_attack");
			this.attackValueText.text = toysData.baseAttackRate.ToString();
			this.attributeValueText.text = Utils.GetAttributeName(toysData.attributeType);
			this.intervalTitleText.text = TextManager.Instance.GetText("name_toy_interval");
			this.intervalValueText.text = string.Format(TextManager.Instance.GetText("popup_shopAmount_text_time"), toysData.attackInterval);
			this.ribbonExplainText.gameObject.SetActive(false);
			this.purchaseButton.gameObject.SetActive(true);
			this.exchangeIcon.sprite = this.ribbonSprite;
			this.priceText.text = toysData.price.ToString();
			this.exchangeButton.gameObject.SetActive(true);
			this.exchangeButtonImage.sprite = this.enableButtonSprite;
			this.exchangeValueText.text = TextManager.Instance.GetText("popup_shopAmount_text_refund");
			this.unavailableButton.SetActive(false);
			this.exchangeIcon.gameObject.SetActive(true);

			// A bought toy starts at level 1.
			this.toyIcon.SetToysIcon(toysData, 1, delegate (SupportData tData) { this.OnClickToysIcon(tData); });
		}

		/// <summary>
		/// True when the held count covers the amount. Example: count 3 allows amounts up to 3, and
		/// an amount of 0 always passes.
		/// </summary>
		private bool CheckExchangeItemAmount(int amountToExchange)
		{
			System.Numerics.BigInteger count = User.Ribbon;
			return count >= amountToExchange;
		}

		private void OnClickToysIcon(SupportData toysData)
		{
			this.listController.OnClickToysCell(toysData);
		}

		/// <summary>
		/// listController and currentToysData are null until SetData has run, so these click
		/// handlers need a bound cell.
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
