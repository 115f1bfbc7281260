/*
 * Memory menu popup with two tabs, Exchange and Upgrade, each backed by its own
 * MemoryListController. Open prepares both lists, sets the tab badges from the user's upgradable
 * memories, updates the empty message, selects the first tab and shows the point total. Close
 * closes both lists and clears the tabs. A click on a list item is routed by its list type to the
 * detail popup or the upgrade popup through PopupController. The clickable flag blocks further
 * clicks while an exchange popup is open, until that popup's close callback runs.
 */
using System.Text;
using Coffee.UIExtensions;
using DG.Tweening;
using CleverCrow.Fluid.FSMs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
    public class MemoryMenuPopup : BaseMenuPopup
    {
        /// <summary>
        /// Values double as indexes into toggles, so the toggles array must be ordered Exchange
        /// then Upgrade.
        /// </summary>
        private enum MemoryTabType
        {
            Exchange,    //기억 구매
            Upgrade,     //기억 강화
        }

        public ToggleGroup toggleGroup;
        public ToggleTabController[] toggles;
        public MemoryListController exchangeList;
        public MemoryListController upgradeList;
        public Text pointText;
        public Text statusButtonText;

        public Text emptyText;

        /// <summary>
        /// Cleared while the exchange popup is open and set again by its close callback; while
        /// false, OnClickMemory ignores every click.
        /// </summary>
        bool clickable = true;

        public override void Open(PopupController popupController)
        {
            base.Open(popupController);

            exchangeList.Open();
            upgradeList.Open();

            int userMemoryCount = UserData.Instance.userMemories.userMemories.Count;

            // Both badges are cleared first so none is left from an earlier opening; the loop then
            // turns on the badge of each type that has an upgradable memory. For example, a single
            // upgradable Upgrade memory lights only toggles[1].
            SetTabBadgeVisiblity(EnumDict.MemoryType.Exchange, false);
            SetTabBadgeVisiblity(EnumDict.MemoryType.Upgrade, false);

            var upgradableMemoryList = UserData.Instance.userMemories.GetMemoryListUpgradable();

            for (int i = 0; i < upgradableMemoryList.Count; i++)
            {
                SetTabBadgeVisiblity(upgradableMemoryList[i].memoryType, true);
            }

            //가진 기억이 아무것도 없는 경우 예외 처리를 위한 점검
            SetEmptyObjectVisibility(userMemoryCount, EnumDict.MemoryType.Exchange);
            SetEmptyObjectVisibility(userMemoryCount, EnumDict.MemoryType.Upgrade);

            // Selects the first tab, Exchange, each time the popup opens.
            toggles[0].Toggle();
            ReloadListData();

            var memoryPoint = User.MemoryPoint;
            // The localized template receives the point total after it is converted to a string
            // and passed through BigNumberUtil.ToBigNumber.
            pointText.text = string.Format(TextManager.Instance.GetText("initiate_menu_basic_04"), BigNumberUtil.ToBigNumber(memoryPoint.ToString()));

            Closed = false;
        }

        public override void Close()
        {
            base.Close();

            exchangeList.Close();
            upgradeList.Close();

            // Clears TabOn on every tab so the next Open starts with no tab marked on.
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].TabOn = false;
            }
            Closed = true;
        }

        private void ReloadListData()
        {
            exchangeList.SetMemoryData();
            upgradeList.SetMemoryData();
        }

        //가지고있는 재화
        private void SetPointText()
        {
            // Copies the point text already shown by the game UI controller instead of formatting
            // the value again.
            pointText.text = popupController.gameItemController.uiController.memoryPointText.text;
        }

        public void SetEmptyObjectVisibility(int userMemoryCount, EnumDict.MemoryType memoryType)
        {
            // Any owned memory hides the message; with zero, the message is shown and its text is
            // picked by type, while other types leave the text as it was.
            if (userMemoryCount > 0)
            {
                emptyText.gameObject.SetActive(false);
                return;
            }

            emptyText.gameObject.SetActive(true);
            switch (memoryType)
            {
                case EnumDict.MemoryType.Exchange:
                    emptyText.text = TextManager.Instance.GetText("initiate_menu_basic_02");
                    break;
                case EnumDict.MemoryType.Upgrade:
                    emptyText.text = TextManager.Instance.GetText("initiate_menu_basic_01");
                    break;
                default:
                    break;
            }
        }

        //메모리 타입별로 강화가능 표시
        public void SetTabBadgeVisiblity(EnumDict.MemoryType memoryType, bool visible)
        {
            // Types other than Exchange and Upgrade change no badge.
            switch (memoryType)
            {
                case EnumDict.MemoryType.Exchange:
                    toggles[(int)MemoryTabType.Exchange].SetBadgeVisibility(visible);
                    break;
                case EnumDict.MemoryType.Upgrade:
                    toggles[(int)MemoryTabType.Upgrade].SetBadgeVisibility(visible);
                    break;
            }
        }

        public void OnToggleChanged(int index)
        {
            // An index outside the two tab values leaves both lists as they are.
            switch ((MemoryTabType)index)
            {
                case MemoryTabType.Exchange:
                    exchangeList.gameObject.SetActive(true);
                    upgradeList.gameObject.SetActive(false);
                    break;
                case MemoryTabType.Upgrade:
                    exchangeList.gameObject.SetActive(false);
                    upgradeList.gameObject.SetActive(true);
                    break;
            }
        }

        public void OnClickMemory(MemoryData memoryData, EnumDict.MemoryType listType)
        {
            if (clickable == false)
            {
                return;
            }

            switch (listType)
            {
                case EnumDict.MemoryType.Exchange:
                    OpenMemoryDetail(memoryData);
                    break;
                case EnumDict.MemoryType.Upgrade:
                    OpenMemoryUpgrade(memoryData);
                    break;
                default:
                    break;
            }
        }

        public void OpenMemoryDetail(MemoryData memoryData)
        {
            // PopupController skips opening when the user owns no memories; once the detail popup
            // closes, ClosePopup closes this whole menu popup.
            popupController.OpenMemoryDetailPopup(memoryData, ClosePopup);
        }

        public void OpenMemoryExchange(MemoryData memoryData)
        {
            // Set before the popup opens so no second item click goes through; the callback hides
            // the list's memory object and allows clicks again.
            clickable = false;
            popupController.OpenMemoryExchange(this, memoryData, delegate
             {
                 exchangeList.HideMemoryListObject();
                 clickable = true;
             });
        }

        public void OpenMemoryUpgrade(MemoryData memoryData)
        {
            // Unlike OpenMemoryDetail, this controller path skips the zero-memory check and opens
            // the upgrade popup directly.
            popupController.OpenMemoryUpgrade(memoryData, CloseUpgrade);
        }

        public void OnExchange(MemoryData memoryData)
        {
            OpenMemoryExchange(memoryData);
        }

        public void OpenStatus()
        {
            popupController.OpenStatusPopup(null, null);
        }

        private void ClosePopup()
        {
            popupController.CloseCurrentMenuPopup();
        }

        private void CloseUpgrade()
        {
            // Reloads both lists after the upgrade popup closes so they show the changed memory
            // data.
            ReloadListData();
        }
    }
}
