namespace Mirror
{
    /// <summary>
    /// Fixed texts of the scenario screen.
    /// </summary>
    public static class TextDefine
    {
        public const string GAME_NOTE_DEFAULT = "";
    }
}
