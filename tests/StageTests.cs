/*
 * StartBattle saves a user at the given stage, boss kill count and last story, with the boss
 * boundary at 3, then loads the play scene, presses the menu and runs 2.5 s. Kill sets the enemy's
 * left HP to 1 and sends one normal attack. The tests then check the saved stage, the next teki's
 * HP from TextManager, the scene a story moves to, and the gatekeeper battle with its loss.
 */
using System.Numerics;
using Host;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stage through the play scene: each beaten enemy raises it, the stories follow it, the
    /// boss boundary brings the gatekeeper.
    /// </summary>
    public class StageTests
    {
        // A saved game at the stage with the stories played up to lastStory, the menu pressed, the
        // fade run and the battle's enemy walked in.
        static GameController StartBattle(int progress, int bossKillCount, int lastStory = 0)
        {
            CurrentUser.Progress = progress;
            CurrentUser.lastPlayPrologue = lastStory;
            CurrentUser.bossKillCount = bossKillCount;
            CurrentUser.nextBossboundary = 3;
            CurrentUser.gateKeepFlag = false;
            CurrentUser.killCountNormal = 1;
            Scene.Load();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(2.5f);
            return Scene.Get<GameController>();
        }

        static void Kill(GameController gameController)
        {
            // Left HP 1 makes the one normal attack fatal.
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
        }

        [Fact]
        public void ABeatenTekiRaisesTheStageItIsSavedAndTheNextTekiIsOfIt()
        {
            GameController gameController = StartBattle(1, 4);
            Kill(gameController);
            Assert.Equal(2, (int)CurrentUser.Progress);
            Engine.Run(2.5f);
            // After 2.5 s the next teki's HP is the table's value for stage 2.
            Assert.Equal(TextManager.Instance.GetTekiHp(2), gameController.CurrentEnemyHP);

            CurrentUser.Progress = 0;
            Scene.Load(freshData: false);
            // Progress zeroed in memory reads back as 2 from the kept save.
            Assert.Equal(2, (int)CurrentUser.Progress);
        }

        [Fact]
        public void AKillAtTheLastStageTheTablesHoldKeepsTheStageAndTheNextTekiComes()
        {
            GameController gameController = StartBattle(100, 4, 20);
            Kill(gameController);
            Engine.Run(2.5f);
            Assert.Equal(100, (int)CurrentUser.Progress);
            // At stage 100 the kill keeps the stage at 100, and the next teki takes stage 100's
            // HP.
            Assert.Equal(TextManager.Instance.GetTekiHp(100), gameController.CurrentEnemyHP);
        }

        [Fact]
        public void ANewGamePlaysTheOpeningStoryFirst()
        {
            Scene.Load();
            // lastPlayPrologue is set back to 0 after the load, so the opening story plays and
            // moves to the title scene within 2 s.
            CurrentUser.lastPlayPrologue = 0;
            Engine.Run(2f);
            Assert.Equal(SceneRegistry.TitleScene, SceneManager.GetActiveScene().name);
        }

        [Theory]
        [InlineData(4, 1, "TitleScene")]
        [InlineData(99, 20, "PlayScene")]
        public void ReachingTheLastStorysStageToNextLeadsToTheNextStoryButNoneAfterTheLast(int progress, int lastStory, string scene)
        {
            // At stage 4 with story 1 the kill leads to the next story's scene; at 99 with story
            // 20 the play scene stays.
            Kill(StartBattle(progress, 4, lastStory));
            Engine.Run(4f);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheBossBoundaryBringsTheGatekeeperAndItsLostBattleStepsTheStageBack()
        {
            GameController gameController = StartBattle(2, 2, 1);
            // bossKillCount 2 with the boundary at 3 leaves one kill before the gatekeeper.
            Assert.Equal("残り : 1", Scene.Get<UIController>().bossKillRestCountText.text);
            Kill(gameController);
            Engine.Run(7f);
            Assert.True(CurrentUser.gateKeepFlag);
            Assert.Equal("門番バトル!", Scene.Get<UIController>().bossKillRestCountText.text);

            // 10^12 left HP cannot be beaten in 10 s; losing steps the stage back to 2 and shows
            // the game-over UI.
            gameController.CurrentEnemyLeftHP = BigInteger.Pow(10, 12);
            Engine.Run(10f);
            Assert.Equal(2, (int)CurrentUser.Progress);
            Assert.True(Scene.Get<GameOverUIController>().gameObject.activeSelf);
        }
    }
}
