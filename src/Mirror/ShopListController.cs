using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// One list of the shop (purchase or exchange): its rows and their clicks.
	/// </summary>
	public class ShopListController : MonoBehaviour, IEnhancedScrollerDelegate
	{
		public ShopMenuPopup menuPopup;

		public EnhancedScroller scroller;

		public ShopScrollCell cell;

		private SupportData[] toysDatas;

		public void ReloadData(SupportData[] toysDatas)
		{
			this.toysDatas = toysDatas;
			scroller.Delegate = this;
			scroller.ReloadData();
		}

		public void OnClickToysCell(SupportData toysData)
		{
			menuPopup.OnClickToysIcon(toysData);
		}

		public void OnActivePurchasePopup(SupportData toysData)
		{
			menuPopup.OnClickPurchase(toysData);
		}

		/// <summary>
		/// A toy is exchanged for ribbons, a ribbon for tickets (the currency its row shows).
		/// </summary>
		public void OnActiveExchangePopup(SupportData toysData)
		{
			menuPopup.OnClickExchange(toysData, toysData.supportType == EnumDict.ToysStatusType.Ribbon ? EnumDict.GameItemType.Ticket : EnumDict.GameItemType.Ribbon);
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return toysDatas.Length;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return scroller.cellPreConfigSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			ShopScrollCell cellView = scroller.GetCellView(cell) as ShopScrollCell;
			cellView.SetData(toysDatas[dataIndex], this);
			return cellView;
		}
	}
}
