using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The shop menu's names for its popups: the toy detail popup opened with the shop's texts,
	/// and the achievement popup, which is the item-get popup.
	/// </summary>
	public static class PopupExtensions
	{
		/// <summary>
		/// Opens the detail of the toy even with no toy owned. The game's detail popup fills its
		/// fields from the toy itself, so the shop's detail and description texts are not shown.
		/// </summary>
		public static void Open(this ToysDetailPopup toysDetailPopup, SupportData toyData, string detail, string description)
		{
			PopupController popupController = Object.FindObjectOfType<PopupController>();
			toysDetailPopup.Open(popupController);
			toysDetailPopup.ShowToysDetailData(popupController, toyData, null, true);
		}

		extension(PopupController popupController)
		{
			public ItemGetPopup achievementPopup => popupController.itemGetPopup;
		}

		public static void OpenToysDetails(this ItemGetPopup itemGetPopup, SupportData toysData)
		{
			PopupController popupController = Object.FindObjectOfType<PopupController>();
			itemGetPopup.Open(popupController);
			itemGetPopup.ShowToysGetData(popupController, toysData, null);
		}
	}
}
