/*
 * Checks the player menu's upgrade rows. A player level-up spends coins, refreshes the coin, level
 * and cost texts and raises the next hit's damage at once; it is refused when the coins are short
 * or the level is at its maximum, and every fifth level plays the break-limit effect. Skill rows
 * level up with their own costs and effects, and the last row leads to reincarnation, which pays
 * and resets the stage. OpenPlayerMenu sets the user before Scene.Load and returns the active rows
 * in FindObjectsOfType's order, which the tests index as player first, then the skills, then
 * reincarnation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayerMenuTests
    {
        // The play scene with the player at that level and stage, the skills given, then the
        // player menu opened as its menu button does: its rows, player first, reincarnation last.
        static UpgradeScrollCell[] OpenPlayerMenu(int level, int stage = 0, params UserSkill[] skills)
        {
            CurrentUser.Level = level;
            CurrentUser.Progress = stage;
            CurrentUser.ReincarnationCount = 0;
            // The rows are built from this list, so it is replaced before the load.
            UserData.Instance.userSkills.userSkills = skills.ToList();
            Scene.Load();
            Scene.Get<PopupController>().OpenMenuPopup(EnumDict.MenuPopupType.Player);
            // One frame lets the opened rows update before the search, which passes false to skip
            // inactive rows.
            Engine.Frame();
            return Object.FindObjectsOfType(typeof(UpgradeScrollCell), false).Cast<UpgradeScrollCell>().ToArray();
        }

        [Fact]
        public void LevelUpSpendsTheCostAndRaisesTheLevel()
        {
            UpgradeScrollCell player = OpenPlayerMenu(1)[0];
            // At level 1 the cost is 10: 100 coins become 90, and the cost shown for level 2 is
            // 21.
            User.Coin = 100;

            player.OnClickUpgrade();

            Assert.Equal(2, CurrentUser.Level);
            Assert.Equal(new BigInteger(90), User.Coin);
            Assert.Equal("90", Scene.Get<UIController>().coinText.text);
            Assert.Equal("Lv. 2/100", player.currentLevelTxt.text);
            Assert.Equal("21", player.costValueTxt.text);
        }

        [Fact]
        public void LevelUpIsRefusedWhenTheCoinsAreShort()
        {
            UpgradeScrollCell player = OpenPlayerMenu(1)[0];
            User.Coin = 9;
            // The frame lets the row see the coin change and turn its button off; the click is
            // still made, to show that the handler itself refuses.
            Engine.Frame();

            Assert.False(player.button.enabled);
            player.OnClickUpgrade();

            Assert.Equal(1, CurrentUser.Level);
            Assert.Equal(new BigInteger(9), User.Coin);
        }

        [Fact]
        public void ALevelUpRaisesTheNextHitsDamageAtOnce()
        {
            CurrentUser.Level = 1;
            CurrentUser.bossKillCount = 4;
            Scene.Load();
            Pad.Press(Pad.Button.Menu);
            // Three seconds let the battle start and an enemy appear before the menu opens over
            // it.
            Engine.Run(3f);
            GameController gameController = Scene.Get<GameController>();
            gameController._popupController.OpenMenuPopup(EnumDict.MenuPopupType.Player);
            Engine.Frame();
            User.Coin = 100;

            // Row 0 is the player's; after its level-up the very next hit must take exactly
            // GetPlayerDamage(2), with no reload in between.
            Object.FindObjectsOfType<UpgradeScrollCell>()[0].OnClickUpgrade();
            BigInteger life = gameController.TekiActualLife;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);

            Assert.Equal(life - TextManager.Instance.GetPlayerDamage(2), gameController.TekiActualLife);
        }

        [Fact]
        public void PlayerLevelUpStopsAtTheLastLevel()
        {
            // One level below the maximum with ample coins: one click reaches 100 and the cost
            // turns into a dash.
            UpgradeScrollCell player = OpenPlayerMenu(Consts.PLAYER_MAX_LEVEL - 1)[0];
            User.Coin = 1000000;

            player.OnClickUpgrade();
            Assert.Equal("Lv. 100/100", player.currentLevelTxt.text);
            Assert.Equal("-", player.costValueTxt.text);
            BigInteger coins = User.Coin;

            Engine.Frame();
            // After a frame the button is off, and a further click changes neither the level nor
            // the coins.
            Assert.False(player.button.enabled);
            player.OnClickUpgrade();
            Assert.Equal(Consts.PLAYER_MAX_LEVEL, CurrentUser.Level);
            Assert.Equal(coins, User.Coin);
        }

        [Fact]
        public void EveryFifthLevelPlaysTheBreakLimitEffect()
        {
            // From level 4 the first click reaches 5, a multiple of five, and shows child 2; the
            // second reaches 6 and shows child 3 with child 2 off.
            UpgradeScrollCell player = OpenPlayerMenu(4)[0];
            User.Coin = 1000;
            Transform effect = player.transform.Find("Player_LevelUp");

            player.OnClickUpgrade();
            Assert.True(effect.GetChild(2).gameObject.activeSelf);
            Assert.False(effect.GetChild(3).gameObject.activeSelf);

            player.OnClickUpgrade();
            Assert.False(effect.GetChild(2).gameObject.activeSelf);
            Assert.True(effect.GetChild(3).gameObject.activeSelf);
        }

        [Fact]
        public void ASkillGotSinceTheLastOpeningPlaysTheSkillsLevelUpEffect()
        {
            OpenPlayerMenu(1, 0, new UserSkill(1, 1));
            Scene.Get<PopupController>().CloseCurrentMenuPopup();
            // Skill 2 is added while the menu is closed, so the next opening finds a skill it has
            // not shown before.
            UserData.Instance.userSkills.Add(2);
            Scene.Get<PopupController>().OpenMenuPopup(EnumDict.MenuPopupType.Player);
            UpgradeScrollCell skill = Object.FindObjectsOfType<UpgradeScrollCell>()[2];
            User.Coin = 50000;

            // The row the reincarnation had before is the new skill's now; its level-up plays the
            // skill's effect, whose plain variant (child 3) replaces the break-limit one (child 2).
            skill.OnClickUpgrade();
            // userSkills[1] is skill 2, which the one click raised to level 2.
            Assert.Equal(2, UserData.Instance.userSkills.userSkills[1].level);
            Assert.False(skill.transform.Find("Skill_LevelUp").GetChild(2).gameObject.activeSelf);
        }

        [Fact]
        public void SkillLevelUpShowsTheNextCostAndADashAtTheLastLevel()
        {
            // Skill 1 starts two levels below its maximum; index 1 is its row, right after the
            // player's.
            UpgradeScrollCell skill = OpenPlayerMenu(1, 0, new UserSkill(1, Consts.SKILL_MAX_LEVEL - 2))[1];
            User.Coin = 50000;

            skill.OnClickUpgrade();
            Assert.Equal(Consts.SKILL_MAX_LEVEL - 1, UserData.Instance.userSkills.userSkills[0].level);
            // The expected text is the cost for the new level, formatted with
            // BigNumberUtil.ToBigNumber.
            Assert.Equal(BigNumberUtil.ToBigNumber(TextManager.Instance.GetSkillCost(Consts.SKILL_MAX_LEVEL - 1).ToString()), skill.costValueTxt.text);

            skill.OnClickUpgrade();
            Assert.Equal("-", skill.costValueTxt.text);
            BigInteger coins = User.Coin;

            // At the maximum this click changes neither the level nor the coins.
            skill.OnClickUpgrade();
            Assert.Equal(Consts.SKILL_MAX_LEVEL, UserData.Instance.userSkills.userSkills[0].level);
            Assert.Equal(coins, User.Coin);
        }

        [Fact]
        public void ReincarnationPaysAndStartsAgainFromTheFirstStage()
        {
            // Level 3 at stage 7; the last row opens the reincarnation popup, whose handler
            // confirms it.
            UpgradeScrollCell[] rows = OpenPlayerMenu(3, 7);
            User.MemoryPoint = 0;
            BigInteger candy = User.Candy;

            rows.Last().OnClickUpgrade();
            Scene.Get<ReincarnationPopup>().OnReincarnate();

            // Stage 7 pays 7 memory points and candy grows by at least 7; the stage and the
            // controller's CurLevel go back to 0, while level 3 is kept.
            Assert.Equal(new BigInteger(7), User.MemoryPoint);
            Assert.True(User.Candy >= candy + 7);
            Assert.Equal(BigInteger.Zero, CurrentUser.Progress);
            Assert.Equal(1, CurrentUser.ReincarnationCount);
            Assert.Equal(3, CurrentUser.Level);
            Assert.Equal(0, Scene.Get<GameController>().CurLevel);
        }

        [Fact]
        public void ReincarnationNeedsTheStageCountAndThenADayBetweenTwo()
        {
            // One stage below REINCARNATION_ACTIVATE_COUNT, only the unable button shows.
            UpgradeScrollCell[] rows = OpenPlayerMenu(1, Consts.REINCARNATION_ACTIVATE_COUNT - 1);
            rows.Last().OnClickUpgrade();
            ReincarnationPopup popup = Scene.Get<ReincarnationPopup>();
            Assert.False(popup.reincarnateButtonObj.activeSelf);
            Assert.True(popup.unableButtonObj.activeSelf);

            CurrentUser.Progress = Consts.REINCARNATION_ACTIVATE_COUNT;
            Engine.Frame();
            // The button changes after one frame with no reopening, so the popup checks the stage
            // while it is open.
            Assert.True(popup.reincarnateButtonObj.activeSelf);

            CurrentUser.ReincarnationCount = 1;
            // With one reincarnation done and the schedule reset, the wait between two
            // reincarnations blocks the button again.
            Scheduler.Instance.ResetReincarnationSchedule();
            Engine.Frame();
            Assert.False(popup.reincarnateButtonObj.activeSelf);
        }
    }
}
