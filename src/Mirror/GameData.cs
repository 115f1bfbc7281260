namespace Mirror
{
    /// <summary>
    /// Play data kept across sessions.
    /// </summary>
    public static class GameData
    {
        /// <summary>
        /// The level of the equipped supports.
        /// </summary>
        public static int SupportLevel;

        /// <summary>
        /// Whole days since the game was installed.
        /// </summary>
        public static int DaysPassed()
        {
            return 0;
        }
    }
}
