/*
 * Status row that shows battle records instead of status values, and keeps the base background
 * striping.
 */
namespace Mirror
{
	public class RecordScrollCell : StatusScrollCell
	{
		public override void SetStatusData(int index, StatusPopup statusPopup)
		{
			this.SetBgImage(index);

			// Index 1 maps to key suffix 37 (0x25) and index 2 to 38.
			string statusName = string.Format("ui_statuspopup_bettlerecord_{0}", (index - 1) + 0x25);
			this.nameText.text = TextManager.Instance.GetText(statusName);

			double value = statusPopup.GetRecordValue(index);
			this.valueText.text = value.ToString();
		}
	}
}
