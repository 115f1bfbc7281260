namespace Mirror
{
    /// <summary>
    /// The caption of a scroll, by its id.
    /// </summary>
    public static class CaptionExtensions
    {
        public static string GetLocalizationCaption(this int id)
        {
            return string.Empty;
        }
    }
}
