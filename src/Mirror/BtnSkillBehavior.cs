using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Mirror
{
    /// <summary>
    /// Skill button that charges for a delay based on attack speed, runs the skill every frame for
    /// defaultDuration seconds, then shows a cooldown gauge until coolTime has passed.
    /// </summary>
    public class BtnSkillBehavior : MonoBehaviour
    {
        [SerializeField]
        private Image imgSkill;
        [SerializeField]
        private Image imgGauge;
        [SerializeField]
        private GameObject usingBackground;
        [SerializeField]
        private GameObject chargingBackground;
        [SerializeField]
        private GameObject chargeEffect;
        [SerializeField]
        private GameObject objectTimer;
        [SerializeField]
        private Color usingColor;
        [SerializeField]
        private Color chargingColor;
        [SerializeField]
        private ParticleSystem endChargingEffect;

        GameController gameController;
        SkillController skillController;
        SkillData skillData;
        UserSkill userSkillData;
        int skillId;
        bool isUsing;
        float usingTime;
        float chargingTime;

        Sequence chargeSequence;

        public void Init(GameController gameController, SkillController skillController, SkillData skillData, UserSkill userSkillData)
        {
    		this.gameController = gameController;
            this.skillController = skillController;
            // A slot given another skill while its skill runs stops that skill first.
            if(isUsing && skillId != skillData.id)
            {
                skillController.StopSkill(skillId);
                isUsing = false;
                usingTime = 0;
            }
            this.skillData = skillData;
            this.userSkillData = userSkillData;

            skillId = skillData.id;
            imgSkill.sprite = skillData.sprite;

            Activate();
        }

        int GetCurrentSkillLevel()
        {
            // Assumes the player's skill list holds skillId.
            return UserData.Instance.userSkills.userSkills.Find(o => o.id == skillId).level;
        }

        void Activate()
        {
            imgSkill.color = Color.white;
        }

        void Inactivate()
        {
            imgSkill.color = Color.gray;
        }

        /// <summary>
        /// Three states: in use (advance play time), cooldown over (ready, gauge empty), or cooling
        /// down (gauge drains).
        /// </summary>
        void Update()
        {
            if(isUsing)
            {
                UpdateUsingTime();
            }
            else if(skillController.GetUserSkill(skillId).StartTime.Add(new System.TimeSpan(0,0,(int)skillData.coolTime)) < System.DateTime.Now)
            {
                Activate();
                imgGauge.fillAmount = 0f;
                objectTimer.SetActive(false);
            }
            else
            {
                if(objectTimer.activeSelf == false)
                    objectTimer.SetActive(true);
                // The +1 empties the gauge a second early. With coolTime 10 and 3 s elapsed, time
                // is 4 and fill is 0.6; fill reaches 0 at 9 s.
                var time = System.DateTime.Now.Subtract(skillController.GetUserSkill(skillId).StartTime).TotalSeconds + 1;
                imgGauge.fillAmount = 1 - (float)(time/skillData.coolTime);
            }
        }

        public void OnUseSkill()
        {
            // Taps are ignored while the skill runs or is cooling down.
            if(!isUsing
               && skillController.GetUserSkill(skillId).StartTime.Add(new System.TimeSpan(0, 0, (int)skillData.coolTime)) < System.DateTime.Now)
            {
    			UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.UseSkill); // 스킬 버튼 클릭 시 미션 업데이트
                // Attack speed below 7 goes through the charge delay. At 7 or more it starts at
                // once.
                if(gameController._skillController.newMyStatus.AttackSpeed < 7)
                {
                    ChargingSkill();
                }
                else
                {
                    isUsing = true;
    				gameController.targetTeki.isSkillIfNotSkillDisable = true;
                }
            }
        }

        void ChargingSkill()
        {
            // isUsing is set when the charge ends, so the skill runs only after the delay.
    		var attackSpd = gameController._skillController.newMyStatus.AttackSpeed;

            if(chargeEffect.activeSelf == false)
            {
                chargeEffect.SetActive(true);
                usingBackground.SetActive(false); 
                chargingBackground.SetActive(true);           
            }
            // Killing the old sequence stops a second charge callback from firing.
            if(chargeSequence != null)
                chargeSequence.Kill();

    		// Auto-kill is off, so the finished sequence stays alive until the next charge kills
    		// it.
    		chargeSequence = DOTween.Sequence().SetAutoKill(false);
    		chargeSequence.AppendInterval(0.7f);
    		chargeSequence.AppendInterval(-0.01f * attackSpd);

            chargeSequence.AppendCallback(()=>
            {
                // Both particle systems rewind to 0 so the end burst always plays from its start.
                chargeEffect.GetComponent<ParticleSystem>().time = 0;
                endChargingEffect.time = 0;

                endChargingEffect.Play();
                chargeEffect.SetActive(false);
                usingBackground.SetActive(true);
                chargingBackground.SetActive(false);

                isUsing = true;
            });
        }

        /// <summary>
        /// Runs while isUsing is set. At or past defaultDuration it stops the skill, stamps StartTime to
        /// begin the cooldown and resets usingTime.
        /// </summary>
        public void UpdateUsingTime()
        {
            if(usingTime < skillData.defaultDuration)
            {
    			skillController.UseSkill(skillId);
                // With defaultDuration 5 and 2 s used, the fill is 0.6.
                imgGauge.fillAmount = 1 - usingTime / skillData.defaultDuration;
                usingTime += Time.deltaTime;
            }
            else
            {
                isUsing = false;
                skillController.StopSkill(skillId);
                // Update and OnUseSkill both measure the cooldown from this StartTime.
                skillController.GetUserSkill(skillId).StartTime = System.DateTime.Now;
                usingTime = 0;
                Inactivate();
            }
        }
    }
}
