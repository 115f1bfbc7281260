/*
 * Base status row: the label comes from ui_statuspopup_text_{index}, the value from the popup, and
 * the background alternates by index parity.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class StatusScrollCell : MonoBehaviour
	{
		private readonly string PlusFormat = "<color=green> (+{0}%)</color>";

		public Image bgImage;

		public Text nameText;

		public Text valueText;

		public Sprite evenSprite;

		public Sprite oddSprite;
		
		public virtual void SetStatusData(int index, StatusPopup statusPopup)
		{
			this.SetBgImage(index);

			string statusName = string.Format("ui_statuspopup_text_{0}", index);
			this.nameText.text = TextManager.Instance.GetText(statusName);

			double value = statusPopup.GetStatusValue(index);
			this.valueText.text = value.ToString();
		}

		/// <summary>
		/// Does nothing unless both sprites are set. Even indexes (0, 2) get oddSprite and odd
		/// indexes get evenSprite; Abs makes -1 count as odd.
		/// </summary>
		protected void SetBgImage(int index)
		{
			if (this.evenSprite == null)
			{
				return;
			}
			if (this.oddSprite == null)
			{
				return;
			}
			if (Mathf.Abs(index % 2) == 0)
			{
				this.bgImage.sprite = this.oddSprite;
			}
			else
			{
				this.bgImage.sprite = this.evenSprite;
			}
		}
	}
}
