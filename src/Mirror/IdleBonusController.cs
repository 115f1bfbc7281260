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

        private GameItemData coin;

        private int minutesDiff;
        private BigInteger bonusValue;

        void Awake()
        {
            coin = gameItemController.GetItemById("coin");
        }

        public void UpdateIdleBonusMinuteDiff()
        {
            minutesDiff = CommonUtil.GetMinuteDiffWithDateTimeNowByString(gameController.user.idleBonusDate);
        }

        public bool CheckIdleBonus()
        {
            return minutesDiff >= (gameController.targetDataManager.GetTargetData().idleBonusInterval / 60);
        }

        public void ShowIdleBonus()
        {
            BigInteger bonus = CalculateBonusValue();
            gameController.user.GetItem(coin.id).AddCount(bonus);
            gameController.user.idleBonusDate = DateTime.Now.ToString();
            ShowGetItemPopup(bonus);
        }

        private void ShowGetItemPopup(BigInteger bonus)
        {
            var popup = popupController.Show<GetItemPopup>("GetItemPopup");
            if (popup)
            {
                popup.OpenPopup();
                popup.SetPopup(this.coin.GetIconSprite(), this.coin.id + " + " + bonus.ToString());
                popup.ClickClose += OnCloseGetItem;
            }
        }

        private BigInteger CalculateBonusValue()
        {
            int idleBounsValue = gameController.targetDataManager.GetTargetData().idleBonusValue;
            int guild = gameController.user.GetGuildLevel(0);
            int fixedItems = gameController.user.GetFixedItemCount();

            bonusValue = idleBounsValue;
            return new BigInteger(Math.Floor(((double)minutesDiff / 60.0) * (double)(bonusValue * fixedItems) * (1.0 + (0.1 * guild))));
        }

        public void OnClickClose()
        {
            gameObject.SetActive(false);
        }

        public void OnCloseGetItem()
        {
            gameController.uiController.OnUpdateMainUserDataEvent();
            gameController.uiController.OnInitStageRewardEvent();
        }

        private void OnWatchAd()
        {

            if (gameController.VungleVideoAd("IDLE_BONUS"))
                return;


            if (gameController.GoogleVideoAd())
                return;


            if (gameController.AppLovinVideoAd("IDLE_BONUS"))
                return;

#if UNITY_ANDROID
            string betPrice = "coin";
#elif UNITY_IPHONE
            string betPrice = "mobile";
#else
            string betPrice = "coin";
#endif

            gameController.OnMediationAdEvent(betPrice);
        }

        private void OnRewarded()
        {
            gameController.adsReward = 2;
        }

        private void OnClosed(bool rewarded)
        {
            if (rewarded == false)
            {
                StartCoroutine(ScreenManager.Instance.OnClickButtonNavigation(gameController.navigationBarController.RestartButtonGO));

                gameController.isExitEnd = true;
                gameController.isExitCheck = true;
                Debug.Log("Ad IDLE_BONUS skiped !");
            }
            else
            {
                ShowIdleBonus();
                gameController.OnMediationDgAdEvent(MediationEnum.BONUS.ToString());
                FirebaseAnalytics.LogEvent(EventNames.WATCH_AD, (Parameter[])AnalyticsController.User(EventParameters.BONUS_ID ,"IDLE_BONUS", ""));
            }
        }
    }
}
