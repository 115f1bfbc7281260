using System.Numerics;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The boss battle through the play scene: its rating and bonus by the time left, the kill
    /// counted, the time-up's defeat stepping progress back, the revenge; the treasure box.
    /// </summary>
    public class BossBattleTests
    {
        // A saved game at the stage, the menu pressed, the fade run (the boss battle and its 7 s
        // timer begin) and the boss walked in (1 s), with a life the soldiers can't take.
        static GameController StartBossBattle(int progress = 0, int killCountNormal = 0)
        {
            CurrentUser.Progress = progress;
            CurrentUser.Level = 1;
            CurrentUser.bossKillCount = 0;
            CurrentUser.gateKeepFlag = false;
            CurrentUser.tekiNumber = 0;
            CurrentUser.killCountNormal = killCountNormal;
            User.Coin = 0;
            Scene.Load();
            Engine.Frame();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(2.5f);
            var gameController = Scene.Get<GameController>();
            gameController.CurrentEnemyLeftHP = BigInteger.Pow(10, 12);
            return gameController;
        }

        static void KillTheBoss(GameController gameController)
        {
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
        }

        [Theory]
        [InlineData(0f, "+Platinum", "+30%")]
        [InlineData(4.5f, "+Gold", "+20%")]
        [InlineData(5.5f, "+Silver", "+10%")]
        public void TheBossKillIsRatedByTheTimeLeft(float wait, string rating, string bonus)
        {
            GameController gameController = StartBossBattle();
            Engine.Run(wait);

            KillTheBoss(gameController);
            Engine.Run(4f);

            var evaluation = Scene.Get<EvaluationBehaviour>();
            Assert.Equal(rating, evaluation.evaluationText.text);
            Assert.Equal(bonus, evaluation.bonusText.text);
        }

        [Fact]
        public void ABossKillPaysTheBonusAndItsCoinBagAndCountsTheKill()
        {
            GameController gameController = StartBossBattle();
            BigInteger bonus = BigNumberUtil.MultiplyBigNumberByFloat(gameController._levelController.TekiCoin, 1.3f);

            KillTheBoss(gameController);
            Engine.Run(5f);

            Assert.Equal(bonus + TextManager.Instance.GetTekiCoin(0), User.Coin);
            Assert.Equal(BigNumberUtil.ToBigNumber(User.Coin.ToString()), Scene.Get<UIController>().coinText.text);
            Assert.Equal(1, CurrentUser.bossKillCount);
            Assert.Equal(1, (int)CurrentUser.Progress);
            Engine.Run(1f);
            Assert.True(gameController.IsPlayFlowBoss());
        }

        [Theory]
        [InlineData(1, 9)]
        [InlineData(0, 8)]
        public void TheTimeUpLosesAndStepsProgressBackAndRevengeRetries(int killCountNormal, int progress)
        {
            GameController gameController = StartBossBattle(10, killCountNormal);
            Engine.Run(8f);

            Assert.Equal(progress, (int)CurrentUser.Progress);
            var gameOver = Scene.Get<GameOverUIController>();
            Assert.True(gameOver.gameObject.activeSelf);
            Assert.Equal("ゲームオーバー!!", Scene.Get<UIController>().resultText.text);

            User.Ticket = 1;
            gameOver.OnRevenge();
            Assert.Equal(0, User.Ticket);
            Assert.False(gameOver.gameObject.activeSelf);
            Assert.True(gameController.IsPlayFlowBoss());
            Assert.Equal(TextManager.Instance.GetTekiHp(progress), gameController.CurrentEnemyLeftHP);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheTreasureBoxPaysTheRewardItShows(bool cancelForTheAd)
        {
            // The box comes on the levels from NormalLevel (40) on, with a teki once the last
            // box's time (TreasureBox_Time, from the teki's entrance) is over.
            CurrentUser.Progress = 40;
            CurrentUser.bossKillCount = 4;
            Scene.Load();
            var gameController = Scene.Get<GameController>();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(gameController.TreasureBox_Time + 3f);
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
            var box = Scene.Get<TreasureBoxController>();
            Engine.Run(3f);
            Assert.True(box.amountText.gameObject.activeSelf);
            string shown = box.amountText.text;
            BigInteger coin = User.Coin, candy = User.Candy, ribbon = User.Ribbon;
            if (cancelForTheAd)
                box.Cancel();
            else
                box.Open();

            // Coins and candy are the stage's teki coin and candy times DropItemRate and 1.3 (a
            // normal stage), ribbons are TreasureBoxRewardRibbon.
            float coinBase = (float)TextManager.Instance.GetTekiCoin(41) * gameController.DropItemRate;
            float candyBase = MasterDataManager.GetEnemyDataByStageNo(41).Candy * gameController.DropItemRate;
            var (paid, computed) = box.rewardImage.sprite == gameController.CoinImageSprites[0] ? (User.Coin - coin, new BigInteger(coinBase * (1f + 0.3f + 0f)))
                : box.rewardImage.sprite == gameController.CandyImageSprites[0] ? (User.Candy - candy, new BigInteger(candyBase * (1f + 0.3f + 0f)))
                : (User.Ribbon - ribbon, gameController.TreasureBoxRewardRibbon);
            Assert.Equal(BigNumberUtil.ToBigNumber(computed.ToString()), shown);
            Assert.Equal(computed, paid);
            Assert.False(box.amountText.gameObject.activeSelf);
        }
    }
}
