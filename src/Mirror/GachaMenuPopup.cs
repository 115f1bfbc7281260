/*
 * Gacha menu popup that adds nothing to BaseMenuPopup; its Open only forwards to the base.
 */
using UnityEngine;
using CleverCrow.Fluid.FSMs;

namespace Mirror
{
    public class GachaMenuPopup : BaseMenuPopup
    {
        public override void Open(PopupController popupController)
        {
            base.Open(popupController);
        }
    }
}
