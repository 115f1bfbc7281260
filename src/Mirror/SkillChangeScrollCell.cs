/*
 * Shows one of the gamer's gained skills as a choice in a skill-change list and reports the choice
 * back through a callback. SetData resolves the skill's master data through the SkillController
 * and picks a text format by skill type. It fills that format with how much the effect changes
 * between the skill's temporal level and its current level. OnClickChange hands the stored index
 * to the callback, so SetData must run first.
 */
using AutoResources;
using System;
using UnityEngine;
using UnityEngine.UI;
using UserSkillInfo = Mirror.UserSkill;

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

		public void SetData(int skillIndex, Action<int> onClickChange, SkillController skillController)
		{
			this.skillIndex = skillIndex;
			this.onClickChange = onClickChange;

			// skillIndex indexes the gamer's gainedSkill list, and that entry's skillIdx then
			// indexes the controller's skillDatas.
			UserSkillInfo userSkillInfo = User.instance.gamer.gainedSkill[skillIndex];
			SkillData skillData = skillController.skillDatas[userSkillInfo.skillIdx].GetData();

			this.skillIcon.sprite = ResourcesComponent.GetSkillIcon(skillData.skillIconNane);

			string description = string.Empty;
			// Skill types not listed here, which are all the game's own, get the skill's
			// description text.
			switch (skillData.skillType)
			{
				case EnumDict.SkillType.tSK_ALIVE:
					description = LanguageController.GetText("skill_info_hpUp");
					break;
				case EnumDict.SkillType.tSK_DEFENSE:
					description = LanguageController.GetText("skill_info_defUp");
					break;
				case EnumDict.SkillType.tSK_BERSERKER:
					description = LanguageController.GetText("skill_info_damUp");
					break;
				case EnumDict.SkillType.tSK_POWER_ATTACTK:
					description = LanguageController.GetText("skill_info_hitUp");
					break;
				case EnumDict.SkillType.tSK_ADB_BLADE:
					description = LanguageController.GetText("skill_info_specialty");
					break;
				case EnumDict.SkillType.tSK_DIVINE_HAND:
					description = LanguageController.GetText("skill_info_initAtk");
					break;
				case EnumDict.SkillType.tSK_RESPECT:
					description = LanguageController.GetText("skill_info_gold");
					break;
				case EnumDict.SkillType.tSK_GOD_OF_CHANCE:
					description = LanguageController.GetText("skill_info_drop");
					break;
				case EnumDict.SkillType.tSK_BLESS:
					description = LanguageController.GetText("skill_info_initGold");
					break;
				case EnumDict.SkillType.tSK_FIRE_WALL:
					description = LanguageController.GetText("name_skill_ID116");
					break;
				case EnumDict.SkillType.tSK_LIGHTNING_STORM:
					description = LanguageController.GetText("name_skill_ID119");
					break;
				case EnumDict.SkillType.tSK_DARK_MATTER:
					description = LanguageController.GetText("name_skill_ID122");
					break;
				case EnumDict.SkillType.tSK_METEO:
					description = LanguageController.GetText("name_skill_ID124");
					break;
				case EnumDict.SkillType.tSK_ENDURE:
					description = LanguageController.GetText("skill_info_holdUp");
					break;
				case EnumDict.SkillType.tSK_RADIATION_RESIST:
					description = LanguageController.GetText("skill_info_extreme");
					break;
				case EnumDict.SkillType.tSK_CHARGER:
					description = LanguageController.GetText("skill_info_dropUp");
					break;
				case EnumDict.SkillType.tSK_HOLYSHIELD:
					description = LanguageController.GetText("name_equip_shield");
					break;
				case EnumDict.SkillType.tSK_FORCEOFDEFENSE:
					description = LanguageController.GetText("name_equip_hp");
					break;
				default:
					// The default case looks the description up by skill id rather than by a fixed
					// key.
					description = TextManager.Instance.GetText(TextManager.TextType.SkillDesc, skillData.id);
					break;
			}

			this.skillNameText.text = skillData.skillName;
			// The level label shows the current skillLv, not temporalSkillLv.
			this.skillLevelText.text = string.Format("Lv.{0}", userSkillInfo.skillLv);
			// The format's {0} receives the effect gain: for example, an effect of 30 at the
			// temporal level minus 20 at the current level shows 10. A lower effect at the
			// temporal level gives a negative number.
			this.skillEffectText.text = string.Format(description, skillData.GetSkillEffectValue(userSkillInfo.temporalSkillLv) - skillData.GetSkillEffectValue(userSkillInfo.skillLv));
			this.changeButtonText.text = LanguageController.GetText("popup_skillInterlock_choose");
		}

		public void OnClickChange()
		{
			// Sends back the gainedSkill index set by SetData, not the skill's master index.
			onClickChange(skillIndex);
		}
	}
}
