using Coffee.UIExtensions;
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
    public class PopupController : MonoBehaviour
    {
        [Header("GameController")]
        public GameController gameController;
        public LevelController levelController;
        public DamageCalcController damageCalcController;
        public UpgradeCostCalcController upgradeCostCalcController;
        public SkillController skillController;
        public GameItemController gameItemController;
        public TouchController touchController;

        [Header("메뉴팝업")]
        public PlayerMenuPopup playerPopup;
        public ToysMenuPopup toysPopup;
        public MemoryMenuPopup memoryPopup;
        public MissionMenuPopup missionPopup;
        public GachaMenuPopup gachaPopup;
        public ShopMenuPopup shopPopup;
        public OptionMenuPopup optionPopup;
        public SkillChangeMenuPopup skillChangePopup;
        private BaseMenuPopup currentMenuPopup;

        [Header("기타팝업")]
        public StatusPopup statusPopup;
        public ReincarnationPopup reincarnationPopup;
        public ItemGetPopup itemGetPopup;
        public MemoryDetailPopup memoryDetailPopup;
        public MemoryExchangePopup memoryExchangePopup;
        public ToysDetailPopup toysDetailPopup;
        public ToysEquipPopup toysEquipPopup;
        public ShopConfirmPopup shopConfirmPopup;
        public LoginBonusPopup loginBonusPopup;
        public IdleBonusPopup idleBonusPopup;
        public WatchAdPopup watchAdPopup;
        public MenuOpenPopup menuOpenPopup;
        public OptionTutorialSelectPopup tutorialSelectPopup;
        public TutorialPopup tutorialPopup;
        public CautionPopup cautionPopup;
        public SelectionPopup selectionPopup;
        public SystemMessagePopup systemMessagePopup;

        // Set by the battle: a popup is up, which kind it is, and whether its reward was taken.
        public bool NowActive;
        public EnumDict.PopupType popupType;
        public bool isRewardReceived;

        private List<Popup> openedPopupList;

        public void AddToPopupList(Popup popup)
        {
            if (openedPopupList == null)
            {
                openedPopupList = new List<Popup>();
            }

            openedPopupList.Add(popup);
        }

        //팝업리스트에서 팝업을 제거하고 그 밑에 있는 팝업을 보여준다(팝업 리스트의 마지막 팝업이 현재팝업이다)
        public void RemoveFromPopupList(Popup popup)
        {
            if (openedPopupList == null)
            {
                return;
            }

            openedPopupList.Remove(popup);

            if (openedPopupList.Count > 0)
            {
                var lastPopup = openedPopupList[openedPopupList.Count - 1];
                lastPopup.gameObject.SetActive(true);
            }
        }

        //팝업리스트의 길이를 반환
        public int GetPopupListCount()
        {
            if (openedPopupList == null)
            {
                return 0;
            }

            return openedPopupList.Count;
        }

        //메뉴팝업을 연다
        public void OpenMenuPopup(EnumDict.MenuPopupType popupType)
        {
            if (currentMenuPopup != null)
            {
                currentMenuPopup.Close();
            }

            touchController.touchEnabled = false;
            // A menu with a tutorial shows it the first time it opens.
            EnumDict.TutorialType tutorialType = EnumDict.TutorialType.None;

            switch (popupType)
            {
                case EnumDict.MenuPopupType.Player:
                    currentMenuPopup = playerPopup;
                    tutorialType = EnumDict.TutorialType.PlayerUpgrade;
                    break;
                case EnumDict.MenuPopupType.Toys:
                    currentMenuPopup = toysPopup;
                    tutorialType = EnumDict.TutorialType.Toys;
                    break;
                case EnumDict.MenuPopupType.Memory:
                    currentMenuPopup = memoryPopup;
                    tutorialType = EnumDict.TutorialType.Memory;
                    break;
                case EnumDict.MenuPopupType.Mission:
                    currentMenuPopup = missionPopup;
                    break;
                case EnumDict.MenuPopupType.Gacha:
                    currentMenuPopup = gachaPopup;
                    break;
                case EnumDict.MenuPopupType.Shop:
                    currentMenuPopup = shopPopup;
                    tutorialType = EnumDict.TutorialType.Shop;
                    break;
                case EnumDict.MenuPopupType.Option:
                    currentMenuPopup = optionPopup;
                    break;
                case EnumDict.MenuPopupType.SkillChange:
                    currentMenuPopup = skillChangePopup;
                    break;
                default:
                    break;
            }

            currentMenuPopup.Open(this);
            if (tutorialType != EnumDict.TutorialType.None)
            {
                TutorialManager.Instance.CheckTutorial(this, tutorialType, null);
            }
        }

        //현재메뉴팝업을 닫는다
        public void CloseCurrentMenuPopup()
        {
            touchController.touchEnabled = true;

            if (currentMenuPopup != null)
            {
                currentMenuPopup.Close();
            }
        }

        //현재메뉴팝업을 리셋시킨다
        public void ResetCurrentMenuPopup()
        {
            if (currentMenuPopup != null)
            {
                currentMenuPopup.Reset();
            }
        }

        //기억을 연다
        public void OpenMemoryDetailPopup
            (MemoryData memoryData, Action closeCallback, bool showOnOtherPopup = false, bool showNeedPoint = false)
        {
            if (UserData.Instance.userMemories.userMemories.Count <= 0 && !showOnOtherPopup)
            {
                return;
            }

            memoryDetailPopup.Open(this);
            memoryDetailPopup.ShowMemoryDetailData(this, memoryData, closeCallback, showOnOtherPopup, showNeedPoint);
        }

        public void OpenMemoryExchange(MemoryMenuPopup menu, MemoryData memoryData, Action closeCallback)
        {
            memoryExchangePopup.Open(this);
            memoryExchangePopup.ShowMemoryExchange(this, menu, memoryData, closeCallback);
        }

        public void OpenMemoryUpgrade(MemoryData memoryData, Action closeCallback)
        {
            memoryExchangePopup.Open(this);
            memoryExchangePopup.ShowMemoryUpgrade(this, memoryData, closeCallback);
        }

        //장난감 상세팝업을 연다
        public void OpenToysDetailPopup(SupportData toyData, Action closeCallback, bool showOnOtherPopup = false)
        {
            if (UserData.Instance.userToys.userToys.Count <= 0 && !showOnOtherPopup)
            {
                return;
            }

            toysDetailPopup.Open(this);
            toysDetailPopup.ShowToysDetailData(this, toyData, closeCallback, showOnOtherPopup);
        }

        //장착해제용 장난감 상세팝업을 연다
        public void OpenToysDetailAndUnequipPopup(SupportData toyData, ToysMenuPopup toysMenu, int selectedIndex)
        {
            toysEquipPopup.Open(this);
            toysEquipPopup.ShowToysDetailDataAndUnequip(this, toyData, toysMenu, selectedIndex);
        }

        //장착용 장난감 상세팝업을 연다
        public void OpenToysDetailAndEquipPopup(SupportData toyData, ToysMenuPopup toysMenu)
        {
            toysEquipPopup.Open(this);
            toysEquipPopup.ShowToysDetailDataAndEquip(this, toyData, toysMenu);
        }

        /// <summary>
        /// 구매 확인 팝업을 연다
        /// </summary>
        public void OpenShopConfirmPopup(ShopMenuPopup shopMenu)
        {
            shopConfirmPopup.Open(this);
            shopConfirmPopup.ShowShopConfirm(this, shopMenu);
        }

        public void OpenReincarnationPopup()
        {
#if UNITY_ANDROID
            FirebaseAnalyticsController.Instance.LogEvent("Click", "MenuPopupButton", "Player_Reincarnation");
#endif
            reincarnationPopup.Open(this);
            reincarnationPopup.ShowReincarnationData(this);
        }

        /// <summary>
        /// 아이템 획득 팝업 (아이템일 경우)
        /// </summary>
        public void OpenItemGetPopupForGameItem(GameItemData gameItemData, BigInteger amount, Action closeCallback)
        {
            itemGetPopup.Open(this);
            itemGetPopup.ShowItemGetData(this, gameItemData, amount, closeCallback);
        }

        /// <summary>
        /// 아이템 획득 팝업 (기억일 경우)
        /// </summary>
        public void OpenItemGetPopupForMemory(MemoryData memoryData, Action closeCallback)
        {
            itemGetPopup.Open(this);
            itemGetPopup.ShowMemoryGetData(this, memoryData, closeCallback);
        }

        /// <summary>
        /// 아이템 획득 팝업 (장난감일 경우)
        /// </summary>
        public void OpenItemGetPopupForToys(SupportData toysData, Action closeCallback)
        {
            itemGetPopup.Open(this);
            itemGetPopup.ShowToysGetData(this, toysData, closeCallback);
        }

        //스테이터스 팝업을 연다
        public void OpenStatusPopup(Action openCallback, Action closeCallback)
        {
            statusPopup.Open(this);
            statusPopup.ShowStatusData(this, openCallback, closeCallback);
        }

        // 셀렉션 팝업을 연다
        public void OpenSelectionPopup(EnumDict.SelectionType type, Action positiveCallback, Action negativeCallback)
        {
            selectionPopup.Open(this);
            selectionPopup.ShowSelecton(this, type, positiveCallback, negativeCallback);
        }

        /// <summary>
        /// 시스템 메시지를 출력한다
        /// </summary>
        public void OpenSystemMessagePopup(EnumDict.SystemMessageType type, Action onClose = null)
        {
            systemMessagePopup.Open(this);
            systemMessagePopup.ShowSystemMessage(this, type, onClose);
        }

        //로그인 보상 팝업을 연다
        public void OpenLoginBonusPopup(LoginBonusData[] loginBonusDatas, int getBonusIndex, Action getBonusCallback, Action watchAdCallback)
        {
            loginBonusPopup.Open(this);
            loginBonusPopup.ShowLoginBonus(this, loginBonusDatas, getBonusIndex, getBonusCallback, watchAdCallback);
        }

        //로그인 보상 팝업을 닫는다
        public void CloseLoginBonusPopup()
        {
            loginBonusPopup.Close();
        }

        //방치 보상 팝업을 연다
        public void OpenIdleBonusPopup(string bonusValue, Action getBonusCallback, Action watchAdCallback)
        {
            idleBonusPopup.Open(this);
            idleBonusPopup.ShowIdleBonus(this, bonusValue, getBonusCallback, watchAdCallback);
        }

        //방치 보상 팝업을 닫는다
        public void CloseIdleBonusPopup()
        {
            idleBonusPopup.Close();
        }

        /// <summary>
        /// 광고보기 팝업을 연다
        /// </summary>
        public void OpenAdWatchPopup(EnumDict.GameItemType rewardType, BigInteger rewardAmount, Action onWatch, Action onCancel = null)
        {
            watchAdPopup.Open(this);
            watchAdPopup.SetData(rewardType, rewardAmount, onWatch, onCancel);
        }

        /// <summary>
        /// 튜토리얼 선택 팝업을 연다
        /// </summary>
        public void OpenTutorialSelectPopup()
        {
#if UNITY_ANDROID
            FirebaseAnalyticsController.Instance.LogEvent("Click", "OptionButton", "Option_Tutorial");
#endif
            tutorialSelectPopup.Open(this);
            tutorialSelectPopup.ShowTutorialSelect(this);
        }

        /// <summary>
        /// 튜토리얼 팝업을 연다
        /// </summary>
        public void OpenTutorialPopup(EnumDict.TutorialType type, Action onClose)
        {
            tutorialPopup.Open(this);
            tutorialPopup.SetDate(type, onClose);
        }

        public void OpenMenuOpenPopup(EnumDict.ScenarioTutorialType type, Action onClose)
        {
            menuOpenPopup.Open(this);
            menuOpenPopup.ShowMenuOpenPopup(this, type, onClose);
        }

        public void OpenCautionPopup(CautionPopup.CautionType type, Action onClose)
        {
            cautionPopup.Open(this);
            cautionPopup.ShowCaution(this, type, onClose);
        }
    }
}
