using EnhancedUI.EnhancedScroller;

namespace Mirror
{
	/// <summary>
	/// The menu that swaps an equipped skill for another one: one row an equipped skill, whose
	/// change button puts the dropped skill into that slot.
	/// </summary>
	public class SkillChangeMenuPopup : BaseMenuPopup, IEnhancedScrollerDelegate
	{
		public EnhancedScroller scroller;

		public SkillChangeScrollCell cell;

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			scroller.Delegate = this;
			scroller.ReloadData();
		}

		public void OnClickChange(int skillIndex)
		{
			popupController.gameController.OnChangeSkill(skillIndex);
			popupController.CloseCurrentMenuPopup();
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return UserData.Instance.userSkills.userSkills.Count;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return this.cell.CellSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			SkillChangeScrollCell cellView = (SkillChangeScrollCell)scroller.GetCellView(this.cell);
			cellView.SetData(dataIndex, OnClickChange, popupController.skillController);
			return cellView;
		}
	}
}
