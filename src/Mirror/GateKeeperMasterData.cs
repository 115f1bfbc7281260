/*
 * ScriptableObject asset, made from the Create menu, holding the GateKeeperData entries.
 */
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// ステージ別の門番データ
    /// </summary>
    [CreateAssetMenu]
    public class GateKeeperMasterData : ScriptableObject
    {
        public GateKeeperData[] AllGateKeeperData;
    }
}
