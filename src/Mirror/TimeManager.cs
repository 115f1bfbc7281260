namespace Mirror
{
    /// <summary>
    /// Game time effects of the battle.
    /// </summary>
    public class TimeManager
    {
        private static TimeManager _instance;

        public static TimeManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TimeManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Holds the game still for a moment on a heavy hit.
        /// </summary>
        public void HitStop()
        {
        }
    }
}
