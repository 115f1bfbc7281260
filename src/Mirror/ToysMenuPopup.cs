using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The toys menu: the owned toys and the equipped slots.
	/// </summary>
	public class ToysMenuPopup : BaseMenuPopup, IEnhancedScrollerDelegate
	{
		public EnhancedScroller scroller;

		public ToysScrollCell cell;

		/// <summary>
		/// The equipped slots, slot 0 first: each slot's toy and its level and rarity.
		/// </summary>
		public ToysIcon[] equipedToyIcons;

		public EquipedToyInfoController[] equipedToyInfos;

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			scroller.Delegate = this;
			ReloadData();
		}

		/// <summary>
		/// Shows the owned toys and the equipped slots as they are now.
		/// </summary>
		public void ReloadData()
		{
			scroller.ReloadData();
			for (int i = 0; i < equipedToyIcons.Length; i++)
			{
				int slot = i;
				EquippedToyInfo info = UserData.Instance.userToys.euippedToyInfoList.Find(o => o.targetIndex == slot);
				equipedToyIcons[i].gameObject.SetActive(info != null);
				equipedToyInfos[i].HideAll();
				if (info != null)
				{
					SupportData toyData = MasterDataManager.GetSupportDataById(info.id);
					int level = UserData.Instance.userToys.userToys.Find(o => o.id == info.id).level;
					equipedToyIcons[i].SetToysIcon(toyData, level, delegate { popupController.OpenToysDetailAndUnequipPopup(toyData, this, slot); });
					equipedToyInfos[i].SetInfo(level, toyData.maxLevel, toyData.rarity);
				}
			}
		}

		/// <summary>
		/// An equipped toy opens with its unequip button, any other with its equip button.
		/// </summary>
		private void OnClickToy(SupportData toyData)
		{
			EquippedToyInfo info = UserData.Instance.userToys.euippedToyInfoList.Find(o => o.id == toyData.id);
			if (info != null)
			{
				popupController.OpenToysDetailAndUnequipPopup(toyData, this, info.targetIndex);
				return;
			}
			popupController.OpenToysDetailAndEquipPopup(toyData, this);
		}

		/// <summary>
		/// Puts the toy into the slot, in place of the toy there, and rebuilds the battle's
		/// supports.
		/// </summary>
		public void EquipToy(SupportData toyData, int selectedIndex)
		{
			EquippedToyInfo oldInfo = UserData.Instance.userToys.euippedToyInfoList.Find(o => o.targetIndex == selectedIndex);
			if (UserData.Instance.userToys.euippedToyInfoList.Count == 0)
			{
				LogManager.Instance.LogEventFirstTimeToEquipToy((int)CurrentUser.Progress);
			}
			UserData.Instance.userToys.Equip(toyData.id, oldInfo == null ? 0 : oldInfo.id, selectedIndex);
			OnEquipedToysChanged();
		}

		public void UnequipToy(int selectedIndex)
		{
			EquippedToyInfo info = UserData.Instance.userToys.euippedToyInfoList.Find(o => o.targetIndex == selectedIndex);
			UserData.Instance.userToys.Unequip(info.id);
			SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_TOYS_UNEQUIP);
			OnEquipedToysChanged();
		}

		private void OnEquipedToysChanged()
		{
			popupController.levelController.ResetEquipedToys();
			SaveController.Instance.SaveGame();
			ReloadData();
		}

		/// <summary>
		/// One row a cell: as many owned toys as the cell has icons.
		/// </summary>
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return (UserData.Instance.userToys.userToys.Count + cell.GetContentCount() - 1) / cell.GetContentCount();
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return scroller.cellPreConfigSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			ToysScrollCell cellView = scroller.GetCellView(cell) as ToysScrollCell;
			List<UserToy> userToys = UserData.Instance.userToys.userToys;
			int first = dataIndex * cell.GetContentCount();
			cellView.SetData(userToys.GetRange(first, Mathf.Min(cell.GetContentCount(), userToys.Count - first)), OnClickToy, cellIndex);
			return cellView;
		}
	}
}
