namespace Mirror
{
    /// <summary>
    /// Base of the popups that show the detail of one toy or memory.
    /// </summary>
    public class BaseDetailPopup : Popup
    {
    }
}
