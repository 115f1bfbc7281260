using UnityEngine;

namespace Mirror
{
    public class LoginBonusController : MonoBehaviour
    {
        public GameController gameController;
        public GameItemController gameItemController;
        public PopupController popupController;

        private LoginBonusData getBonus;
        private bool rewarded;

        /// <summary>
        /// Returns true whenever any entry has Check 0, even if none of those entries is due yet.
        /// </summary>
        public bool CheckLoginBonus()
        {
            // Check have login bonus
            for (var j = 0; j < gameController.LoginBonusDatas.Length; j++)
            {
                if (gameController.LoginBonusDatas[j].Check == 0)
                {
                    ShowLoginBonus();
                    return true;
                }
            }

            return false;
        }

        public void ShowLoginBonus()
        {
            AddLoginBonus();
        }

        private void AddLoginBonus()
        {
            // eventDay is whole days since the first login plus the LoginBonus offset. For
            // example, a first login 3 days ago with offset 2 gives 5, so every unchecked entry
            // with BonusDay up to 5 is due.
            double eventDay = (gameController.Today - gameController.LoginFirstDate).Days + gameController.LoginBonus;
            // Set login bonus datas
            for (var i = 0; i < gameController.LoginBonusDatas.Length; i++)
            {
                // Entries are claimed in array order. The walk stops at the first unchecked entry
                // that is not due, so BonusDay values have to ascend. Several due entries each
                // open a popup in the same pass.
                if (gameController.LoginBonusDatas[i].Check == 0)
                {
                    if ((double) gameController.LoginBonusDatas[i].BonusDay <= eventDay)
                    {
                        // The entry is marked before the popup opens, so a repeated check cannot
                        // grant it twice.
                        gameController.LoginBonusDatas[i].Check = 1;
                        gameController.LoginLastDate = gameController.Today;

                        ShowLoginBonusPopup(gameController.LoginBonusDatas, i);
                    }
                    else
                        break;
                }
            }
        }

        private void ShowLoginBonusPopup(LoginBonusData[] loginBonusDatas, int getBonusIndex)
        {
            // Both arrays are fixed at seven slots, so LoginBonusDatas must hold no more than
            // seven entries.
            var imgs = new Sprite[7];
            var txts = new string[7];

            for (var i = 0; i < loginBonusDatas.Length; i++)
            {
                imgs[i] = gameItemController.GetBonusSprite(loginBonusDatas[i].GameItemType);
                txts[i] = loginBonusDatas[i].ItemAmount.ToString();
            }

            {
                popupController.Init(PopupType.LoginBonus, OnCloseLoginBonus, imgs, txts, getBonusIndex);

                var gameItemType = loginBonusDatas[getBonusIndex].GameItemType;
                gameController.UI.sectionInGame.loginBonus.goodImage.color = Color.white;
                gameController.UI.sectionInGame.loginBonus.goodImage.sprite = gameItemController.GetBonusSprite(gameItemType);
                // Only Candy, CandyCommon, Coin and Gem spawn anything. Only CandyCommon uses the
                // entry's ItemAmount. Candy uses the Heart candy's own amount. Other types are
                // only logged.
                switch (gameItemType)
                {
                    case EnumDict.GameItemType.Candy:
                    {
                        var candyData = gameController.CandyDataDict[(int) EnumDict.CandyType.Heart];
                        var candySprite = candyData.icon;
                        gameController.SpawnManager.SpawnSingleCandy(new Vector2(0, 0), candySprite, candyData.amount, true);
                        break;
                    }
                    case EnumDict.GameItemType.CandyCommon:
                    {
                        var candyAmount = 0;
                        candyAmount += loginBonusDatas[getBonusIndex].ItemAmount;
                        gameController.SpawnManager.SpawnCommonCandy(new Vector2(0, 0), EnumDict.CandySpawnAmount.Large, true, candyAmount);
                        break;
                    }
                    case EnumDict.GameItemType.Coin:
                    {
                        gameController.SpawnManager.SpawnCoin(new Vector2(0, 0), EnumDict.CoinSpawnFrom.LevelUp);
                        break;
                    }
                    case EnumDict.GameItemType.Gem:
                        gameController.SpawnManager.SpawnGem();
                        break;
                    default:
                        break;
                }

                var logParam = gameController.PlayFabController.CreateItemLogParam(
                    "ReceiveLoginBonus",
                    EnumDict.GameItemLogType.Reward.ToString(),
                    gameItemType,
                    1,
                    loginBonusDatas[getBonusIndex].ItemAmount.ToString()
                );
                gameController.StartCoroutine(gameController.PlayFabController.CRC_CallLogItemEvent(logParam));
            }
        }

        private void ShowGetItemPopup(bool watchAd)
        {
            popupController.ClosePopup(PopupType.LoginBonus);
            popupController.Init(PopupType.LoginBonusEnd, OnCloseItemGet);
            // This entry is looked up by LoginBonus, not by the index just claimed, so LoginBonus
            // must be a valid index.
            getBonus = gameController.LoginBonusDatas[gameController.LoginBonus];

            // The ad path always opens window 0. Otherwise the window is BonusDay - 1, so day 1
            // maps to window 0.
            if (watchAd)
                gameController.UI.sectionInGame.bonusGet.Init(window_id: 0);
            else
                gameController.UI.sectionInGame.bonusGet.Init(window_id: getBonus.BonusDay - 1);
        }

        private void OnCloseLoginBonus()
        {
            ShowGetItemPopup(false);
        }

        private void OnCloseItemGet()
        {
            popupController.ClosePopup(PopupType.LoginBonusEnd);
        }

        private void OnWatchAd()
        {
            gameController.UnityAdsController.SetCallback(OnRewarded, OnClosed);
            gameController.UnityAdsController.ShowRewardedVideo();
        }

        // --- Ad ------------------------------
        private void OnRewarded()
        {
            rewarded = true;
        }

        private void OnClosed(bool rewarded)
        {
            // A closed ad without a reward starts another ad. The end popup opens only after a
            // rewarded close.
            if (rewarded)
                ShowGetItemPopup(true);
            else
                OnWatchAd();
        }
    }
}
