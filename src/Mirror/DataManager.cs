namespace Mirror
{
    /// <summary>
    /// The scenario's scroll texts.
    /// </summary>
    public static class DataManager
    {
        public static string GetScrollDialogue(int id)
        {
            return string.Empty;
        }
    }
}
