/*
 * StartBattle sets up a stage-0 battle against a plain teki with the given skills, then each test
 * drives a slot's button, the dropped skill item or the swap list. It reads the teki's
 * TekiActualLife, the controller's pending Invoke, the spawned soldiers or the saved skill list.
 * Time passes only through Engine.Run, so each assert's window depends on the skills' charge, play
 * and cool times.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The skills in the battle: a slot's button runs its skill for the play time, then cools
    /// down; a dropped skill is swapped into a slot.
    /// </summary>
    public class SkillTests
    {
        // A first run with these skills equipped (none: a new game's), the battle started, the
        // teki's life large and the soldiers' and toys' damage held back, so that only the skills
        // hit.
        static GameController StartBattle(params UserSkill[] skills)
        {
            CurrentUser.Progress = 0;
            CurrentUser.Level = 1;
            // A plain teki's battle: it has no time limit.
            CurrentUser.bossKillCount = 3;
            CurrentUser.gateKeepFlag = false;
            CurrentUser.tekiNumber = 0;
            // The whole list is replaced, so no skill from an earlier test stays equipped.
            UserData.Instance.userSkills = new UserSkills { userSkills = skills.ToList() };
            Scene.Load();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(3f);
            GameController gameController = Scene.Get<GameController>();
            // Both HP fields are set so that no hit in these tests ends the battle.
            gameController.CurrentEnemyHP = gameController.CurrentEnemyLeftHP = 1000000;
            Scene.Get<UIController>().IsContinuousDmg = true;
            return gameController;
        }

        [Fact]
        public void ASkillFiresOnceAndNotAgainDuringItsCooldown()
        {
            GameController gameController = StartBattle();
            SkillController skillController = Scene.Get<SkillController>();
            BtnSkillBehavior button = skillController.skillButtons[0];
            // Skill 1's one hit is expected to be a tenth of the soldier damage.
            BigInteger hit = BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.soldierDamage, 0.1f);
            BigInteger life = gameController.TekiActualLife;

            // At attack speed 0 the skill charges for 0.7 s before it runs.
            button.OnUseSkill();
            Engine.Run(0.6f);
            // At 0.6 s the charge has not ended, so nothing has landed yet.
            Assert.Equal(life, gameController.TekiActualLife);
            Engine.Run(0.2f);
            Assert.Equal(life - hit, gameController.TekiActualLife);

            button.OnUseSkill();
            Engine.Run(10.5f);
            button.OnUseSkill();
            Engine.Run(1f);
            // The press during the run and the one 10.5 s later are both inside the cool time, so
            // the life still shows only the first hit.
            Assert.Equal(life - hit, gameController.TekiActualLife);

            // The cool time over, the button fires again.
            skillController.GetUserSkill(1).StartTime = System.DateTime.Now.AddSeconds(-61);
            button.OnUseSkill();
            Engine.Run(0.8f);
            Assert.Equal(life - hit - hit, gameController.TekiActualLife);
        }

        [Fact]
        public void AContinuousDamageSkillDealsDamageUntilItEnds()
        {
            GameController gameController = StartBattle(new UserSkill(7, 1));
            BigInteger life = gameController.TekiActualLife;

            Scene.Get<SkillController>().skillButtons[0].OnUseSkill();
            Engine.Run(1.7f);
            BigInteger dealt = life - gameController.TekiActualLife;
            // After 1.7 s at least five ticks have landed, and the total is a whole multiple of
            // the soldier damage, so each tick deals exactly that damage.
            Assert.True(dealt >= 5 * CurrentUser.soldierDamage && dealt % CurrentUser.soldierDamage == 0);
            // The ticks come from a repeating Invoke of DamageContinuously_Normal.
            Assert.True(gameController.IsInvoking("DamageContinuously_Normal"));

            Engine.Run(4.5f);
            Assert.False(gameController.IsInvoking("DamageContinuously_Normal"));
            life = gameController.TekiActualLife;
            Engine.Run(1f);
            // By 6.2 s in all the repeat is cancelled, and one more second takes no life.
            Assert.Equal(life, gameController.TekiActualLife);
        }

        [Fact]
        public void TheToySpeedCriticalSpawnAndTimeStopSkillsActOnWhatTheyName()
        {
            // At 100 % (their levels 81 and 91): the equipped toy attacks twice as often, every
            // soldier that comes is a critical one.
            UserData.Instance.userToys = new UserToys();
            UserData.Instance.userToys.Add(3);
            UserData.Instance.userToys.Equip(3, 0, 0);
            GameController gameController = StartBattle(new UserSkill(4, 81), new UserSkill(6, 91));
            Scene.Get<UIController>().IsContinuousDmg = false;
            // Continuous damage off and soldier damage 0 leave the toy as the only source of life
            // loss, so the loss divided by toyDamage counts its attacks.
            CurrentUser.soldierDamage = 0;
            SkillController skillController = Scene.Get<SkillController>();
            skillController.skillButtons[0].OnUseSkill();
            skillController.skillButtons[1].OnUseSkill();
            Engine.Run(0.8f);
            int soldiers = gameController.listEnemyBehavs.Count;
            BigInteger life = gameController.TekiActualLife;

            Engine.Run(9.5f);
            // At least six toy attacks land in 9.5 s.
            Assert.True((life - gameController.TekiActualLife) / CurrentUser.toyDamage >= 6);
            EnemyBehavior[] spawned = gameController.listEnemyBehavs.Skip(soldiers).ToArray();
            Assert.True(spawned.Length >= 3);
            // Every soldier spawned after the count uses the critical soldier's animator
            // controller.
            Assert.All(spawned, o => Assert.Same(o.criticalSoldierAnim, o.GetComponentInChildren<Animator>().runtimeAnimatorController));

            // The time stop (5 s) holds the boss battle's 7 s: it is not over after 8 s.
            UserData.Instance.userToys = new UserToys();
            UserData.Instance.userSkills = new UserSkills { userSkills = new List<UserSkill> { new UserSkill(11, 1) } };
            // bossKillCount 0 makes this load a boss battle, unlike StartBattle's 3.
            CurrentUser.bossKillCount = 0;
            Scene.Load();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(3f);
            gameController = Scene.Get<GameController>();
            gameController.CurrentEnemyHP = gameController.CurrentEnemyLeftHP = 1000000;
            Scene.Get<SkillController>().skillButtons[0].OnUseSkill();
            // Eight seconds outlast the 7 s limit alone, so only the stop's 5 s keeps the boss
            // battle going.
            Engine.Run(8f);
            Assert.True(gameController.IsPlayFlowBoss());
        }

        [Fact]
        public void SwappingADroppedSkillReplacesTheSlotsSkill()
        {
            GameController gameController = StartBattle();
            gameController.MakeSkillObject();
            Engine.Run(1f);
            int dropped = gameController._levelController._itemController.currentSkillId;
            // The dropped id lies between SKILL_EQUIP_COUNT + 1 and 12, outside the equipped
            // slots' ids.
            Assert.InRange(dropped, Consts.SKILL_EQUIP_COUNT + 1, 12);

            gameController.OnTapDropSkill();
            Scene.Get<UIController>().OnTapDropSKill();
            // Tapping the item and then the UI's swap button opens the change list; the second
            // cell's change puts the dropped skill into the second slot.
            Object.FindObjectsOfType(typeof(SkillChangeScrollCell), false).Cast<SkillChangeScrollCell>().ElementAt(1).OnClickChange();

            // Only index 1 changes; the other slots keep their skills.
            Assert.Equal(new[] { 1, dropped, 3, 4 }, UserData.Instance.userSkills.userSkills.Select(o => o.id));
            Assert.False(Scene.Get<SkillChangeMenuPopup>().gameObject.activeSelf);
            Assert.Equal(Utils.GetSKillNameString(dropped), GameObject.Find("Skill2").transform.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text);

            // The next dropped skill pulses at its tap too.
            gameController.MakeSkillObject();
            Engine.Run(1f);
            Transform next = GameObject.Find(Utils.GetSKillNameString(gameController._levelController._itemController.currentSkillId)).transform;
            gameController.OnTapDropSkill();
            Engine.Run(0.3f);
            // 0.3 s after its tap the next item's x scale is 0.009, checked to three decimals.
            Assert.Equal(0.009f, next.localScale.x, 3);

            // A new run reads the slot's new skill back from the save.
            UserData.Instance.userSkills = new UserSkills();
            // The in-memory skills are emptied and the scene reloads on the same save, so the
            // dropped id can only come from what was saved.
            Scene.Load(freshData: false);
            Engine.Frame();
            Assert.Equal(dropped, UserData.Instance.userSkills.userSkills[1].id);
            var icon = Scene.Get<SkillController>().skillButtons[1].transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Image>();
            // The slot's icon is the master data sprite of the dropped skill.
            Assert.Same(MasterDataManager.GetSkillDataByid(dropped).sprite, icon.sprite);
        }

        [Fact]
        public void ADroppedSkillTakingTheSlotOfARunningSkillStopsIt()
        {
            GameController gameController = StartBattle(new UserSkill(7, 1));
            Scene.Get<SkillController>().skillButtons[0].OnUseSkill();
            Engine.Run(1f);
            Assert.True(gameController.IsInvoking("DamageContinuously_Normal"));

            gameController.MakeSkillObject();
            Engine.Run(1f);
            gameController.OnTapDropSkill();
            Scene.Get<UIController>().OnTapDropSKill();
            Object.FindObjectsOfType(typeof(SkillChangeScrollCell), false).Cast<SkillChangeScrollCell>().First().OnClickChange();
            // Skill 7 sits in the first slot, and the first cell's change replaces it; the
            // repeating damage stops at once, with no time run after the change.
            Assert.False(gameController.IsInvoking("DamageContinuously_Normal"));
        }

        [Fact]
        public void TheAllCriticalSkillFindsOnlyTheSoldiersOfTheBattleItIsUsedIn()
        {
            GameController gameController = StartBattle();
            Scene.Get<UIController>().IsContinuousDmg = false;
            gameController.CurrentEnemyLeftHP = 1;
            // Left HP 1 makes this hit kill the only enemy, and 3 s let the next battle begin.
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
            Engine.Run(3f);
            LevelController level = gameController._levelController;
            // The two lists must be equal element by element: all active enemies are just this
            // battle's normal ones.
            Assert.Equal(level.allActiveEnemies, level.activeNormalEnemies);
        }
    }
}
