namespace Mirror
{
    /// <summary>
    /// The sorting layer and order a toy's sprites are raised to.
    /// </summary>
    [System.Serializable]
    public class ChangeSortingOrder
    {
        public string sortingLayerName;
        public int orderValue;
    }
}
