/*
 * Checks that loading the scene fills the master tables and the texts, and that a saved game is
 * read back on a reload with freshData: false. It also checks that BigNumberUtil shortens numbers
 * with unit suffixes.
 */
using System.Numerics;
using Mirror;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        [Fact]
        public void TablesAndTextsAreLoadedWithTheScene()
        {
            Scene.Load();
            Assert.Equal(EnumDict.ToysAttributeType.Princess, MasterDataManager.GetSupportDataById(1).attributeType);
            Assert.Equal("Tin Princess", TextManager.Instance.GetText(TextManager.TextType.ToysName, 1, EnumDict.Language.English));
        }

        [Fact]
        public void SavedStateIsReadBackWhenTheSceneLoadsAgain()
        {
            Scene.Load();
            User.Coin = 1234;
            CurrentUser.Level = 7;
            // A new game's skills are equipped: skill 3 is taken anew here.
            UserData.Instance.userSkills.userSkills.Clear();
            UserData.Instance.userSkills.Add(3, 2);
            SaveController.Instance.SaveGame();
            // The values are changed after saving, so the assertions can only pass if the reload
            // reads them back from the save.
            User.Coin = 0;
            CurrentUser.Level = 1;
            UserData.Instance.userSkills.userSkills.Clear();
            Scene.Load(freshData: false);
            Assert.Equal(new BigInteger(1234), User.Coin);
            Assert.Equal(7, CurrentUser.Level);
            Assert.Equal(2, UserData.Instance.userSkills.userSkills.Find(s => s.id == 3).level);
        }

        [Fact]
        public void BigNumbersAreShortenedWithUnits()
        {
            Assert.Equal("999", BigNumberUtil.ToBigNumber("999"));
            // 123456 becomes 123.4K: the decimal is cut off rather than rounded, which would give
            // 123.5K.
            Assert.Equal("123.4K", BigNumberUtil.ToBigNumber("123456"));
            Assert.Equal("1.2M", BigNumberUtil.ToBigNumber("1234567"));
        }
    }
}
