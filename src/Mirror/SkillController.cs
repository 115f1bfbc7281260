using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Runs the equipped skills of the battle.
    /// </summary>
    public class SkillController : MonoBehaviour
    {
        public GameController gameController;
        public MyStatus newMyStatus = new MyStatus();

        /// <summary>
        /// The skill buttons, one a slot of the equipped skills (Consts.SKILL_EQUIP_COUNT).
        /// </summary>
        public BtnSkillBehavior[] skillButtons;

        // The skills running now; BtnSkillBehavior calls UseSkill every frame of a skill's play
        // time, and a skill starts on the first of those calls only.
        private readonly HashSet<int> usingSkillIds = new HashSet<int>();
        private float criticalSpawnRate;

        /// <summary>
        /// The owned skill of that id.
        /// </summary>
        public UserSkill GetUserSkill(int skillId)
        {
            return UserData.Instance.userSkills.userSkills.Find(o => o.id == skillId);
        }

        /// <summary>
        /// Starts what the skill's type does, with the skill's effect value at its level as a
        /// percent: a hit or a continuous damage of that share of the soldier (toys: the toy)
        /// damage, a spawn, toy speed or coin buff of it, all soldiers critical, or the time stop.
        /// </summary>
        public void UseSkill(int skillId)
        {
            if (!usingSkillIds.Add(skillId))
                return;

            SkillData skillData = MasterDataManager.GetSkillDataByid(skillId);
            float value = skillData.GetSkillEffectValue(GetUserSkill(skillId).level);
            Debug.Log("UseSkill(" + skillId + ") " + skillData.type + " " + value);
            switch (skillData.type)
            {
                case EnumDict.SkillType.NormalAttackPlus:
                case EnumDict.SkillType.CriticalAttackPlus:
                case EnumDict.SkillType.NormalAttackUp:
                    gameController.DamageBySkill(BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.soldierDamage, value / 100f));
                    break;
                case EnumDict.SkillType.ToysAttackUp:
                    gameController.DamageBySkill(BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.toyDamage, value / 100f));
                    break;
                case EnumDict.SkillType.ContinuousNormalAttack:
                case EnumDict.SkillType.ContinuousCriticalAttack:
                    gameController.DamageBySkillContinuously(BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.soldierDamage, value / 100f), skillData.type);
                    break;
                case EnumDict.SkillType.ToysAttackSpeedUp:
                    gameController._levelController.SetToysAttackIntervalBuff(value / 100f);
                    break;
                case EnumDict.SkillType.NormalSoldierSpawnSpeedUp:
                    gameController._levelController.SetSoldierSpawnTimeBuff(value / 100f);
                    break;
                case EnumDict.SkillType.CriticalSoldierSpawnRataUp:
                    criticalSpawnRate = gameController.BossSpawnRate;
                    gameController._levelController.SetCiriticalSpawnBuff(value / 100f);
                    break;
                case EnumDict.SkillType.ChangeNormalToCritical:
                    gameController._levelController.ChangeNormalToCritical(value / 100f);
                    break;
                case EnumDict.SkillType.CoinDropUp:
                    gameController._gameItemController.SetCoinDropUpBuff(value / 100f);
                    break;
                case EnumDict.SkillType.TimeStop:
                    gameController.IsUisingTimeStop = true;
                    break;
            }
        }

        /// <summary>
        /// Ends what UseSkill started once the play time is over; the cool time starts.
        /// </summary>
        public void StopSkill(int skillId)
        {
            usingSkillIds.Remove(skillId);

            SkillData skillData = MasterDataManager.GetSkillDataByid(skillId);
            Debug.Log("StopSkill(" + skillId + ") " + skillData.type + ": cool time " + skillData.coolTime + " s");
            switch (skillData.type)
            {
                case EnumDict.SkillType.ContinuousNormalAttack:
                case EnumDict.SkillType.ContinuousCriticalAttack:
                    gameController.EndContinuousDamageSkill(skillData.type);
                    break;
                case EnumDict.SkillType.ToysAttackSpeedUp:
                    gameController._levelController.SetToysAttackIntervalBuff(0f);
                    break;
                case EnumDict.SkillType.NormalSoldierSpawnSpeedUp:
                    gameController._levelController.SetSoldierSpawnTimeBuff(0f);
                    break;
                case EnumDict.SkillType.CriticalSoldierSpawnRataUp:
                    gameController._levelController.SetCiriticalSpawnBuff(criticalSpawnRate);
                    break;
                case EnumDict.SkillType.CoinDropUp:
                    gameController._gameItemController.SetCoinDropUpBuff(0f);
                    break;
                case EnumDict.SkillType.TimeStop:
                    gameController.IsUisingTimeStop = false;
                    break;
            }
        }

        public void StartAutoSkill()
        {
        }

        public void StopAutoSkill()
        {
        }
    }
}
