using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// One list of the shop (purchase or exchange): its rows and their clicks.
	/// </summary>
	public class ShopListController : MonoBehaviour
	{
		public void ReloadData(SupportData[] toysDatas)
		{
		}

		public void OnClickToysCell(SupportData toysData)
		{
		}

		public void OnActivePurchasePopup(SupportData toysData)
		{
		}

		public void OnActiveExchangePopup(SupportData toysData)
		{
		}
	}
}
