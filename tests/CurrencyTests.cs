using System.Numerics;
using Mirror;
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
    }
}
