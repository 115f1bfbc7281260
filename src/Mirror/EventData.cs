namespace Mirror
{
    /// <summary>
    /// The limited-time event: while it runs, a reincarnation reward can be doubled by an ad.
    /// </summary>
    public class EventData
    {
        private static EventData _instance;

        public static EventData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventData();
                }
                return _instance;
            }
        }

        /// <summary>
        /// No event is held, so it has always ended.
        /// </summary>
        public bool IsEventEnd()
        {
            return true;
        }
    }
}
