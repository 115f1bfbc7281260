/*
 * Drives the play scene frame by frame through Engine.Frame and Engine.Run. Each test resets the
 * game's static user state and loads the scene, then either presses the menu button or calls
 * SendAttack on the first soldier. It then reads GameController's flow flags and life values and
 * UIController's texts. The teki objects are looked up by their names, 敵0 and 敵1.
 */
using System.Numerics;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The battle through the play scene: the pause left on the menu button, the teki's life, the
    /// kill's reward and the next teki.
    /// </summary>
    public class BattleTests
    {
        // A first run's progress, the scene loaded and its first frames run (still paused).
        static GameController Load(int bossKillCount = 0, bool gateKeepFlag = false)
        {
            // These are statics, so they keep whatever an earlier test left in them; setting them
            // before Scene.Load lets the scene's start read this test's values.
            CurrentUser.Progress = 0;
            CurrentUser.Level = 1;
            CurrentUser.bossKillCount = bossKillCount;
            CurrentUser.gateKeepFlag = gateKeepFlag;
            CurrentUser.nextBossboundary = 3;
            CurrentUser.tekiNumber = 0;
            CurrentUser.killCountNormal = 0;
            User.Coin = 0;
            Scene.Load();
            // One frame runs the scene's starts; the game is still paused with timeScale 0, as the
            // first test asserts.
            Engine.Frame();
            return Scene.Get<GameController>();
        }

        // The menu pressed, the fade and the teki's entrance run.
        static GameController StartBattle(int bossKillCount = 0)
        {
            GameController gameController = Load(bossKillCount);
            Pad.Press(Pad.Button.Menu);
            // Three seconds cover the fade and the entrance; with the default bossKillCount of 0
            // this ends in the boss flow with 敵0 present.
            Engine.Run(3f);
            return gameController;
        }

        [Fact]
        public void TheMenuButtonLeavesThePauseAndTheBattleStarts()
        {
            GameController gameController = Load();
            Assert.True(gameController.IsGameStatePause());
            Assert.Equal(0f, Time.timeScale);

            Pad.Press(Pad.Button.Menu);
            // A single frame is enough for the press to switch to play and set timeScale back to
            // 1.
            Engine.Frame();
            Assert.True(gameController.IsGameStatePlay());
            Assert.Equal(1f, Time.timeScale);

            Engine.Run(3f);
            Assert.True(gameController.IsPlayFlowBoss());
            Assert.NotNull(GameObject.Find("敵0"));
        }

        [Fact]
        public void AnAttackLowersTheTekisLifeAndMovesItsGauge()
        {
            GameController gameController = StartBattle();
            var uiController = Scene.Get<UIController>();
            BigInteger life = gameController.TekiActualLife;

            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);

            // One normal hit takes exactly soldierDamage off the life.
            Assert.Equal(life - CurrentUser.soldierDamage, gameController.TekiActualLife);
            // The gauge fills by the share of life lost: with 75 left of 100 it should read 0.25,
            // compared to three decimals.
            Assert.Equal(1f - (float)gameController.TekiActualLife / (float)gameController.CurrentEnemyHP, uiController.imgHpGaugeTop.fillAmount, 3);
            Assert.Equal(BigNumberUtil.ToBigNumber(gameController.TekiActualLife.ToString()), uiController.leftHpValue.text);
        }

        [Fact]
        public void AKillPaysTheTekisCoinsAndTheNextTekiComes()
        {
            // A teki battle (a boss's kill leads to its result instead: BossBattleTests).
            GameController gameController = StartBattle(4);
            var uiController = Scene.Get<UIController>();
            // The expected coins are taken before the kill, from the level controller's TekiCoin
            // added to the current coins.
            BigInteger coin = User.Coin + gameController._levelController.TekiCoin;
            // With one point of life left, the next normal hit is the kill.
            gameController.CurrentEnemyLeftHP = 1;

            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);

            Assert.Equal(coin, User.Coin);
            Assert.Equal(BigNumberUtil.ToBigNumber(coin.ToString()), uiController.coinText.text);
            // The kill count text goes from empty to "1" on this first kill, and the killed teki's
            // object is gone at once.
            Assert.Equal("1", uiController.killCountValueText.text);
            Assert.Null(GameObject.Find("敵0"));

            // After 2.5 seconds the next teki, 敵1, has come, with the HP that TextManager gives
            // for index 1.
            Engine.Run(2.5f);
            Assert.True(gameController.IsPlayFlowTeki());
            Assert.NotNull(GameObject.Find("敵1"));
            Assert.Equal(TextManager.Instance.GetTekiHp(1), gameController.CurrentEnemyHP);
            Assert.True(gameController.TekiActualLife > 0);
        }

        [Fact]
        public void EverySoldierOutSwingsAtTheTekiAIsCall()
        {
            GameController gameController = StartBattle(4);
            // A life this large outlasts every swing, so the change in life counts the hits.
            gameController.CurrentEnemyHP = gameController.CurrentEnemyLeftHP = 1000000;
            Engine.Run(2.5f);
            int soldiers = gameController.listEnemyBehavs.Count;
            // At least two soldiers are needed for the test to show that every one swings, not
            // just one.
            Assert.True(soldiers >= 2);

            // The next call of the AI arms them all, and each swings once in the next frame.
            BigInteger life = gameController.TekiActualLife;
            // Frames run until the life first changes, at most 120; all hits must land in that one
            // frame, so 3 soldiers with soldierDamage 5 take off 15.
            for (int frame = 0; frame < 120 && gameController.TekiActualLife == life; frame++) Engine.Frame();
            Assert.Equal(life - soldiers * CurrentUser.soldierDamage, gameController.TekiActualLife);
        }

        [Fact]
        public void AfterAKillTheHudShowsTheNextTekisFullLife()
        {
            GameController gameController = StartBattle(4);
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
            // No hit lands on the next teki.
            Scene.Get<UIController>().IsContinuousDmg = true;

            Engine.Run(2.5f);
            Assert.NotNull(GameObject.Find("敵1"));
            // The HUD shows the new teki's full HP, formatted by BigNumberUtil like the other life
            // texts.
            Assert.Equal(BigNumberUtil.ToBigNumber(gameController.CurrentEnemyHP.ToString()), Scene.Get<UIController>().leftHpValue.text);
        }

        [Theory]
        [InlineData(2, true, "残り : 1")]
        [InlineData(3, true, "門番バトル!")]
        [InlineData(3, false, "")]
        [InlineData(4, true, "")]
        public void TheBattleIsPickedByTheBossKills(int bossKillCount, bool gateKeepFlag, string restText)
        {
            // Two kills give a boss battle showing 残り : 1; three kills with gateKeepFlag show
            // 門番バトル! and neither flow; three without the flag, or four, give a teki battle with an
            // empty text.
            GameController gameController = Load(bossKillCount, gateKeepFlag);

            Assert.Equal(bossKillCount < 3, gameController.IsPlayFlowBoss());
            Assert.Equal(restText == "", gameController.IsPlayFlowTeki());
            Assert.Equal(restText, Scene.Get<UIController>().bossKillRestCountText.text);
        }
    }
}
