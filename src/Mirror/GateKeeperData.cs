/*
 * One serializable gatekeeper entry, identified only by its stage number.
 */
namespace Mirror {
    /// <summary>
    /// ステージ別の門番
    /// </summary>
    [System.Serializable]
    public class GateKeeperData
    {
        public int StageNo;
    }
}
