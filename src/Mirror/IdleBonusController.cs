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

        public void UpdateIdleBonusMinuteDiff()
        {
            minutesDiff = Scheduler.Instance.GetIdleBonusMinutesDiff();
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
            ShowGetItemPopup(bonus);
        }

        private void ShowGetItemPopup(BigInteger bonus)
        {
            popupController.OpenItemGetPopupForGameItem(this.coin, bonus, OnCloseGetItem);
        }

        private BigInteger CalculateBonusValue()
        {
            // An hour away earns the coin of a teki at the current stage.
            bonusValue = TextManager.Instance.GetTekiCoin((int)CurrentUser.Progress);
            return new BigInteger(Math.Floor(((double)minutesDiff / 60.0) * (double)bonusValue));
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
