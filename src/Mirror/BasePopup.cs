namespace Mirror
{
    /// <summary>
    /// Base of the popups that open over a menu (item get, memory exchange, bonuses, messages).
    /// </summary>
    public class BasePopup : Popup
    {
    }
}
