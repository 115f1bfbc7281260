/*
 * One serializable credit line, held in CreditNameMasterData's array.
 */
namespace Mirror {
    /// <summary>
    /// スタッフクレジットの一行
    /// </summary>
    [System.Serializable]
    public class CreditNameData
    {
        public string name;
    }
}
