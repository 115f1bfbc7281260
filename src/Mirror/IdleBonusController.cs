using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using System.Numerics;
using BigInteger = System.Numerics.BigInteger;

namespace Mirror
{
    public class IdleBonusController : MonoBehaviour
    {
        public GameController gameController;
        public PopupController popupController;
        public GameItemController gameItemController;

        public bool canReceiveIdleBonus;
        public bool isWatchIdleBonusAd;

        private GameItemData coin;

        private int minutesDiff;
        private BigInteger bonusValue;

        void Awake()
        {
            coin = MasterDataManager.GetGameItemDataByType(EnumDict.GameItemType.Coin);
        }

        /// <summary>
        /// On start, time away earns the idle bonus: its popup offers to take it, or more through an
        /// ad.
        /// </summary>
        void Start()
        {
            UpdateIdleBonusMinuteDiff();
            canReceiveIdleBonus = CheckIdleBonus();
            if (canReceiveIdleBonus)
            {
                popupController.OpenIdleBonusPopup(BigNumberUtil.ToBigNumber(CalculateBonusValue().ToString()), ShowIdleBonus, OnWatchAd);
            }
        }

        /// <summary>
        /// The minutes away count up to IDLE_BONUS_LIMIT_MINUTES.
        /// </summary>
        public void UpdateIdleBonusMinuteDiff()
        {
            minutesDiff = Math.Min(Scheduler.Instance.GetIdleBonusMinutesDiff(), Consts.IDLE_BONUS_LIMIT_MINUTES);
        }

        public bool CheckIdleBonus()
        {
            return minutesDiff >= Consts.IDLE_BONUS_ACTIVATE_MINUTES;
        }

        public void ShowIdleBonus()
        {
            BigInteger bonus = CalculateBonusValue();
            gameItemController.AddCoin(bonus);
            Scheduler.Instance.ResetIdleBonusSchedule();
            gameController.adsReward = 1;
            canReceiveIdleBonus = false;
            SaveController.Instance.SaveGame();
            ShowGetItemPopup(bonus);
        }

        private void ShowGetItemPopup(BigInteger bonus)
        {
            popupController.CloseIdleBonusPopup();
            popupController.OpenItemGetPopupForGameItem(this.coin, bonus, OnCloseGetItem);
        }

        private BigInteger CalculateBonusValue()
        {
            // An hour away earns the coin of a teki at the current stage, times adsReward after an
            // ad.
            bonusValue = TextManager.Instance.GetTekiCoin((int)CurrentUser.Progress);
            return new BigInteger(Math.Floor(((double)minutesDiff / 60.0) * (double)bonusValue)) * gameController.adsReward;
        }

        public void OnClickClose()
        {
            gameObject.SetActive(false);
        }

        public void OnCloseGetItem()
        {
            gameController._uiController.UpdateAllGameItemTexts();
        }

        private void OnWatchAd()
        {
            gameController.UnityAdsController.SetCallback(OnRewarded, OnClosed);
            gameController.UnityAdsController.ShowRewardedVideo();
        }

        private void OnRewarded()
        {
            gameController.adsReward = 2;
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.WatchAd);
        }

        private void OnClosed(bool rewarded)
        {
            if (rewarded == false)
            {
                gameController.RestartAfterIdleBonus();
                Debug.Log("Ad IDLE_BONUS skiped !");
            }
            else
            {
                ShowIdleBonus();
                LogManager.Instance.LogEventWatchAd("IDLE_BONUS");
            }
        }
    }
}
