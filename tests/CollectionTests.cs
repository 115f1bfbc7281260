/*
 * Tests toys, memories and the shop by calling the popups' click handlers directly. The checks
 * cover balances, owned lists, equipped slots, battle supports and the text of the system message
 * popup. Load swaps in new, empty collections of toys and memories, zeroes the coin, ribbon and
 * memory point balances, loads the scene and runs one frame, so each test starts from a known
 * inventory. A refused action is checked by asserting that levels and balances are unchanged and
 * that Message returns the text for the matching key. Each success case is checked by the amount
 * spent, traced from a balance set just before.
 */
using System.Linq;
using System.Numerics;
using EasyMobile;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Toys, memories and the shop through the play scene: equipping, levelling up, buying and
    /// exchanging.
    /// </summary>
    public class CollectionTests
    {
        // The play scene with these toys owned (none equipped) and no memories, its first frames run.
        static PopupController Load(params int[] toyIds)
        {
            // New collections are assigned instead of clearing the old ones, so nothing from an
            // earlier test is left when the scene loads.
            UserData.Instance.userToys = new UserToys();
            UserData.Instance.userMemories = new UserMemories();
            foreach (int id in toyIds) UserData.Instance.userToys.Add(id);
            // The chained assignment zeroes all three balances. Each test then sets the amount its
            // case needs.
            User.Coin = User.Ribbon = User.MemoryPoint = BigInteger.Zero;
            Scene.Load();
            Engine.Frame();
            return Scene.Get<PopupController>();
        }

        // The toys menu opened as its menu button does, and the equip popup of its first owned toy.
        static ToysEquipPopup OpenFirstToy(PopupController popupController)
        {
            popupController.OpenMenuPopup(EnumDict.MenuPopupType.Toys);
            // Index 0 of both arrays is taken as the toy. Callers own at most one toy, so there is
            // only one to pick.
            Object.FindObjectsOfType<ToysScrollCell>()[0].iconObjects[0].OnClick();
            return Scene.Get<ToysEquipPopup>();
        }

        /// <summary>
        /// The text is compared with TextManager texts by key, so the checks hold whatever the
        /// language.
        /// </summary>
        static string Message() => Scene.Get<SystemMessagePopup>().messageText.text;

        [Fact]
        public void EquipAndUnequipChangeTheSlotsAndTheBattlesSupports()
        {
            PopupController popupController = Load(2);
            // No toy is equipped yet, so the battle has no supports.
            Assert.Empty(Scene.Get<GameController>().SupportData);

            ToysEquipPopup equip = OpenFirstToy(popupController);
            equip.OnClickEquip();
            // Choosing slot 0 after equipping places toy 2 there, which makes its targetIndex 0.
            equip.OnSelectSlot(0);

            Assert.Equal(0, UserData.Instance.userToys.euippedToyInfoList.Single(o => o.id == 2).targetIndex);
            Assert.Equal(new[] { 2 }, Scene.Get<GameController>().SupportData.Select(o => o.id));
            // The toy's damage is the soldiers' damage scaled by toy 2's factor at level 1.
            Assert.Equal(BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.soldierDamage, TextManager.Instance.GetToysDamage(2, 1)), CurrentUser.toyDamage);
            Assert.True(popupController.toysPopup.equipedToyIcons[0].gameObject.activeSelf);
            // The text shows the current level over the maximum of 30, the same maximum the
            // upgrade test hits.
            Assert.Equal("1/30", popupController.toysPopup.equipedToyInfos[0].levelText.text);

            // A newly opened popup is used for unequipping the toy from the same slot.
            OpenFirstToy(popupController).OnClickUnequip();

            Assert.Empty(UserData.Instance.userToys.euippedToyInfoList);
            Assert.Empty(Scene.Get<GameController>().SupportData);
            // With the toy removed, the toy damage falls back to zero.
            Assert.Equal(BigInteger.Zero, CurrentUser.toyDamage);
            Assert.False(popupController.toysPopup.equipedToyIcons[0].gameObject.activeSelf);
        }

        [Fact]
        public void ASkillDropToyDropsSkillsInTheBattle()
        {
            CurrentUser.bossKillCount = 4;
            PopupController popupController = Load(2);
            ToysEquipPopup equip = OpenFirstToy(popupController);
            equip.OnClickEquip();
            equip.OnSelectSlot(0);
            Pad.Press(Pad.Button.Menu);
            Engine.Run(3f);
            GameController gameController = Scene.Get<GameController>();
            // A million hit points keeps the enemy alive for the whole minute, so the toy keeps
            // attacking.
            gameController.CurrentEnemyHP = gameController.CurrentEnemyLeftHP = 1000000;
            // The skill id is set to 0, so any id from 1 to 12 afterwards must come from a drop.
            gameController._levelController._itemController.currentSkillId = 0;

            // One attack in three or so drops a skill; the toy attacks every 2.5 s.
            Engine.Run(60f);
            // 60 s at one attack per 2.5 s gives 24 attacks. At a one-in-three drop chance, going
            // without any drop has odds of about (2/3)^24 ≈ 0.00006.
            Assert.InRange(gameController._levelController._itemController.currentSkillId, 1, 12);
        }

        [Fact]
        public void ToyLevelUpSpendsCoinsAndIsRefusedWhenShortOrAtTheMaxLevel()
        {
            ToysEquipPopup equip = OpenFirstToy(Load(1));
            User.Coin = 59;

            // The first level-up costs 30, so 59 leaves 29. The next cost is then shown as 33.
            equip.OnClickUpgrade();
            Assert.Equal(2, UserData.Instance.userToys.userToys[0].level);
            Assert.Equal(new BigInteger(29), User.Coin);
            Assert.Equal("33", equip.requiredItemValueTxt.text);

            // 29 is less than 33, so the level and the balance stay as they were.
            equip.OnClickUpgrade();
            Assert.Equal(2, UserData.Instance.userToys.userToys[0].level);
            Assert.Equal(new BigInteger(29), User.Coin);

            UserData.Instance.userToys.userToys[0].level = 30;
            // The popup is opened again so it reads the level that was set to the maximum.
            equip = OpenFirstToy(Scene.Get<PopupController>());
            User.Coin = 1000000;
            // At the maximum level, even a million coins buys nothing and nothing is spent.
            equip.OnClickUpgrade();
            Assert.Equal(30, UserData.Instance.userToys.userToys[0].level);
            Assert.Equal(new BigInteger(1000000), User.Coin);
        }

        [Fact]
        public void MemoryLevelUpSpendsPointsAndIsRefusedWhenShortOrAtTheMaxLevel()
        {
            PopupController popupController = Load();
            UserData.Instance.userMemories.Add(1);
            User.MemoryPoint = 15;
            popupController.OpenMemoryUpgrade(MasterDataManager.GetMemoryDataById(1), null);
            MemoryExchangePopup popup = Scene.Get<MemoryExchangePopup>();

            // One level-up costs 10 points, so 15 leaves 5. The second attempt is refused with the
            // lack-of-points message.
            popup.OnUpgrade();
            Assert.Equal(2, UserData.Instance.userMemories.userMemories[0].level);
            Assert.Equal(new BigInteger(5), User.MemoryPoint);

            popup.OnUpgrade();
            Assert.Equal(2, UserData.Instance.userMemories.userMemories[0].level);
            Assert.Equal(new BigInteger(5), User.MemoryPoint);
            Assert.Equal(TextManager.Instance.GetText("SystemMessageLackOfMemoryPoint"), Message());

            UserData.Instance.userMemories.userMemories[0].level = Consts.MEMORY_MAX_LEVEL;
            User.MemoryPoint = 100000;
            // Opening again loads the maximum level. The upgrade is then refused even with 100000
            // points.
            popupController.OpenMemoryUpgrade(MasterDataManager.GetMemoryDataById(1), null);
            popup.OnUpgrade();
            Assert.Equal(Consts.MEMORY_MAX_LEVEL, UserData.Instance.userMemories.userMemories[0].level);
            Assert.Equal(new BigInteger(100000), User.MemoryPoint);
        }

        [Fact]
        public void ClosingAMemorysUpgradeLeavesTheMenuOpenWithItsNewLevel()
        {
            PopupController popupController = Load();
            UserData.Instance.userMemories.Add(1);
            User.MemoryPoint = 15;
            popupController.OpenMenuPopup(EnumDict.MenuPopupType.Memory);
            // The second toggle switches to the upgrade list, and its first icon opens the upgrade
            // popup.
            popupController.memoryPopup.toggles[1].Toggle();
            popupController.memoryPopup.upgradeList.GetComponentsInChildren<MemoryIcon>()[0].OnClick();
            MemoryExchangePopup popup = Scene.Get<MemoryExchangePopup>();

            popup.OnUpgrade();
            popup.OnClose();
            Assert.True(popupController.memoryPopup.gameObject.activeSelf);
            // After closing, the menu is still shown and its icon already shows the new level 2.
            Assert.Equal("2", popupController.memoryPopup.upgradeList.GetComponentsInChildren<MemoryIcon>()[0].level.text);
        }

        [Fact]
        public void APurchaseGrantsTheToyOnlyWhenTheStoreAnswersPaid()
        {
            PopupController popupController = Load();
            popupController.OpenMenuPopup(EnumDict.MenuPopupType.Shop);
            popupController.shopPopup.purchaseList.GetComponentsInChildren<ShopScrollCell>()[0].OnPurchase();
            // The confirm popup is fetched after one more frame.
            Engine.Frame();
            ShopConfirmPopup confirm = Scene.Get<ShopConfirmPopup>();

            // With purchases failing, no toy is granted and the failure message is shown.
            confirm.OnPositive();
            Assert.Empty(UserData.Instance.userToys.userToys);
            Assert.Equal(TextManager.Instance.GetText("SystemMessageFailedToPurchase"), Message());

            // The flag is set back in finally, so a throwing call cannot leave later tests with
            // purchases that succeed.
            InAppPurchasing.PurchasesSucceed = true;
            try
            {
                confirm.OnPositive();
            }
            finally
            {
                InAppPurchasing.PurchasesSucceed = false;
            }
            Assert.Equal(2, UserData.Instance.userToys.userToys.Single().id);
            Assert.False(confirm.gameObject.activeSelf);
        }

        [Fact]
        public void AShopExchangeSpendsTheRibbonsAndIsRefusedWhenShort()
        {
            PopupController popupController = Load();
            popupController.OpenMenuPopup(EnumDict.MenuPopupType.Shop);
            // Turning on the second toggle shows the exchange list.
            popupController.shopPopup.toggles[1].isOn = true;
            ShopScrollCell toy1 = popupController.shopPopup.exchangeList.GetComponentsInChildren<ShopScrollCell>()[0];
            User.Ribbon = 9;

            toy1.OnExchange();
            Scene.Get<ShopConfirmPopup>().OnPositive();
            Assert.Empty(UserData.Instance.userToys.userToys);
            Assert.Equal(new BigInteger(9), User.Ribbon);
            Assert.Equal(TextManager.Instance.GetText("SystemMessageLackOfRibbon"), Message());

            // The toy costs 10 ribbons: 9 is refused, and 10 is spent down to zero.
            User.Ribbon = 10;
            toy1.OnExchange();
            Scene.Get<ShopConfirmPopup>().OnPositive();
            Assert.Equal(1, UserData.Instance.userToys.userToys.Single().id);
            Assert.Equal(BigInteger.Zero, User.Ribbon);
        }

        [Fact]
        public void AMemoryExchangeSpendsThePointsAndIsRefusedWhenShort()
        {
            PopupController popupController = Load();
            popupController.OpenMenuPopup(EnumDict.MenuPopupType.Memory);
            MemoryIcon first = popupController.memoryPopup.exchangeList.GetComponentsInChildren<MemoryIcon>()[0];
            User.MemoryPoint = 9;

            first.OnClick();
            Scene.Get<MemoryExchangePopup>().OnExchange();
            Assert.Empty(UserData.Instance.userMemories.userMemories);
            Assert.Equal(TextManager.Instance.GetText("SystemMessageLackOfMemoryPoint"), Message());

            // The memory costs 10 points: 9 is refused, and 10 is spent down to zero and gives
            // level 1.
            User.MemoryPoint = 10;
            first.OnClick();
            Scene.Get<MemoryExchangePopup>().OnExchange();
            Assert.Equal(1, UserData.Instance.userMemories.userMemories.Single().level);
            Assert.Equal(BigInteger.Zero, User.MemoryPoint);
        }
    }
}
