namespace Mirror
{
    /// <summary>
    /// The player's battle status as the skills change it.
    /// </summary>
    [System.Serializable]
    public class MyStatus
    {
        public float AttackSpeed;
    }
}
