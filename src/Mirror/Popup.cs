using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Base of every popup. Open shows the popup and puts it on top of the controller's popup
    /// list; Close hides it and takes it off the list, which shows the popup under it again.
    /// </summary>
    public class Popup : MonoBehaviour
    {
        protected PopupController popupController;

        public bool Closed { get; set; }

        public virtual void Open(PopupController popupController)
        {
            this.popupController = popupController;
            gameObject.SetActive(true);
            popupController.AddToPopupList(this);
        }

        public virtual void Close()
        {
            gameObject.SetActive(false);
            if (popupController != null)
            {
                popupController.RemoveFromPopupList(this);
            }
        }

        public virtual void Reset()
        {
        }
    }
}
