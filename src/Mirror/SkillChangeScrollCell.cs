using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class SkillChangeScrollCell : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
	{
		public Image skillIcon;

		public Text skillNameText;

		public Text skillLevelText;

		public Text skillEffectText;

		public Text changeButtonText;

		private int skillIndex;

		private Action<int> onClickChange;

		/// <summary>
		/// skillIndex is a position in the user's skill list. The id stored there picks the skill
		/// data.
		/// </summary>
		public void SetData(int skillIndex, Action<int> onClickChange, SkillController skillController)
		{
			this.skillIndex = skillIndex;
			this.onClickChange = onClickChange;

			UserSkill userSkillInfo = UserData.Instance.userSkills.userSkills[skillIndex];
			SkillData skillData = MasterDataManager.GetSkillDataByid(userSkillInfo.id);

			this.skillIcon.sprite = skillData.sprite;

			string description = TextManager.Instance.GetText(TextManager.TextType.SkillDesc, skillData.id);

			this.skillNameText.text = Utils.GetSKillNameString(skillData.id);
			this.skillLevelText.text = string.Format("Lv.{0}", userSkillInfo.level);
			this.skillEffectText.text = description;
			this.changeButtonText.text = TextManager.Instance.GetText("popup_skillInterlock_choose");
		}

		/// <summary>
		/// Reports the skill list position captured at bind time, not a skill id.
		/// </summary>
		public void OnClickChange()
		{
			onClickChange(skillIndex);
		}
	}
}
