/*
 * Base for menu popups: Open and Close only forward to Popup, and the close button asks the
 * PopupController held by the popup to close the current menu popup.
 */
using UnityEngine;
using CleverCrow.Fluid.FSMs;
using UnityEngine.UI;

namespace Mirror
{
    public class BaseMenuPopup : Popup
    {
        public EnumDict.MenuPopupType popupType;
        [SerializeField] protected Text menuNameText;

        public override void Open(PopupController popupController)
        {
            base.Open(popupController);
        }

        public override void Close()
        {
            base.Close();
        }

        //닫기 버튼을 터치했을 때
        public void OnClickClose()
        {
            popupController.CloseCurrentMenuPopup();
        }
    }
}
