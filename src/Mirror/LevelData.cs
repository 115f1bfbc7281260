namespace Mirror
{
    /// <summary>
    /// A level from which a kind of teki appears, and that teki.
    /// </summary>
    [System.Serializable]
    public class LevelData
    {
        public int Id;
        public int TekiId;
    }
}
