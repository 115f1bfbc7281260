namespace Mirror
{
    /// <summary>
    /// The kind of a stage.
    /// </summary>
    [System.Serializable]
    public class StageInfo
    {
        public EnumDict.StageType Type;
    }
}
