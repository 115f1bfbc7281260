using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
    public class LoginBonusController : MonoBehaviour
    {
        public GameController gameController;
        public GameItemController gameItemController;
        public PopupController popupController;

        public Text[] _loginText;
        public LoginBonusManager bonusData;
        public bool isGetLoginItemsAll;
        public bool canReceiveLoginBonus;
        public bool isLoginProcessing;

        private LoginBonusData getBonus;
        private bool rewarded;

        /// <summary>
        /// Returns true whenever any entry has check 0, even if none of those entries is due yet.
        /// </summary>
        public bool CheckLoginBonus()
        {
            // Once every day is taken, the day after the last one starts the table again.
            if (UserData.Instance.loginBonusChecks.Count == MasterDataManager.GetAllLoginBonusDatas().Length
                && Scheduler.Instance.GetLoginBonusScheduleDiff().Days >= MasterDataManager.GetAllLoginBonusDatas().Length)
            {
                Scheduler.Instance.ResetLoginBonusSchedule();
            }
            // Check have login bonus
            for (var j = 0; j < MasterDataManager.GetAllLoginBonusDatas().Length; j++)
            {
                if (MasterDataManager.GetAllLoginBonusDatas()[j].check == 0)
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
            // eventDay is whole days since the login bonus schedule began, counting its first
            // day as day 1. For example, a schedule begun 3 days ago gives 4, so every unchecked
            // entry with id (its day) up to 4 is due.
            double eventDay = Scheduler.Instance.GetLoginBonusScheduleDiff().Days + 1;
            // Set login bonus datas
            for (var i = 0; i < MasterDataManager.GetAllLoginBonusDatas().Length; i++)
            {
                // Entries are claimed in array order. The walk stops at the first unchecked entry
                // that is not due, so id values have to ascend. Several due entries each
                // open a popup in the same pass.
                if (MasterDataManager.GetAllLoginBonusDatas()[i].check == 0)
                {
                    if ((double) MasterDataManager.GetAllLoginBonusDatas()[i].id <= eventDay)
                    {
                        // The entry is marked before the popup opens, so a repeated check cannot
                        // grant it twice.
                        MasterDataManager.GetAllLoginBonusDatas()[i].check = 1;

                        ShowLoginBonusPopup(MasterDataManager.GetAllLoginBonusDatas(), i);
                    }
                    else
                        break;
                }
            }
        }

        private void ShowLoginBonusPopup(LoginBonusData[] loginBonusDatas, int getBonusIndex)
        {
            {
                getBonus = loginBonusDatas[getBonusIndex];
                popupController.OpenLoginBonusPopup(loginBonusDatas, getBonusIndex, OnCloseLoginBonus, OnWatchAd);

                var bonusType = loginBonusDatas[getBonusIndex].bonusType;
                var bonusAmount = BigInteger.Parse(loginBonusDatas[getBonusIndex].bonusAmount);
                AddBonus(bonusType, bonusAmount);

                LogManager.Instance.LogEventReceiveLoginBonus(bonusType, loginBonusDatas[getBonusIndex].bonusAmount);
                SaveController.Instance.SaveGame();
            }
        }

        /// <summary>
        /// The amount is added to the balance of the bonus type.
        /// </summary>
        private void AddBonus(EnumDict.LoginBonusType bonusType, BigInteger bonusAmount)
        {
            switch (bonusType)
            {
                case EnumDict.LoginBonusType.Candy:
                {
                    gameItemController.AddCandy(bonusAmount);
                    break;
                }
                case EnumDict.LoginBonusType.Ribbon:
                {
                    gameItemController.AddRibbon(bonusAmount);
                    break;
                }
                case EnumDict.LoginBonusType.Ticket:
                {
                    gameItemController.AddTicket(bonusAmount);
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// The got-item window shows what the entry just claimed paid: twice its amount after an ad.
        /// </summary>
        private void ShowGetItemPopup(bool watchAd)
        {
            popupController.CloseLoginBonusPopup();
            var gameItemType = (EnumDict.GameItemType)Enum.Parse(typeof(EnumDict.GameItemType), getBonus.bonusType.ToString());
            popupController.OpenItemGetPopupForGameItem(MasterDataManager.GetGameItemDataByType(gameItemType), BigInteger.Parse(getBonus.bonusAmount) * (watchAd ? 2 : 1), OnCloseItemGet);
        }

        private void OnCloseLoginBonus()
        {
            ShowGetItemPopup(false);
        }

        /// <summary>
        /// The got-item window has closed itself.
        /// </summary>
        private void OnCloseItemGet()
        {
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
            // The ad pays the claimed entry once more, doubling it.
            AddBonus(getBonus.bonusType, BigInteger.Parse(getBonus.bonusAmount));
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.WatchAd);
            SaveController.Instance.SaveGame();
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
