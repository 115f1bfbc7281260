/*
 * ScriptableObject asset, made from the Create menu, holding the EnemyData entries.
 */
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// ステージ別の敵データ
    /// </summary>
    [CreateAssetMenu]
    public class EnemyMasterData : ScriptableObject
    {
        public EnemyData[] AllEnemyData;
    }
}
