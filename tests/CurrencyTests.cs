/*
 * Checks GameItemController.UseCoin against the coin balance. Spending 51 of 50 returns false and
 * leaves 50, while spending 40 of 50 returns true, leaves 10 and updates the coin text.
 */
using System.Numerics;
using Mirror;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class CurrencyTests
    {
        [Fact]
        public void SpendingMoreCoinsThanTheBalanceIsRefused()
        {
            Scene.Load();
            User.Coin = 50;
            Assert.False(Scene.Get<GameItemController>().UseCoin(new BigInteger(51)));
            Assert.Equal(new BigInteger(50), User.Coin);
        }

        [Fact]
        public void SpendingWithinTheBalanceLowersItAndTheText()
        {
            Scene.Load();
            User.Coin = 50;
            Assert.True(Scene.Get<GameItemController>().UseCoin(new BigInteger(40)));
            Assert.Equal(new BigInteger(10), User.Coin);
            Assert.Equal("10", Scene.Get<UIController>().coinText.text);
        }
    }
}
