/*
 * ScriptableObject asset, made from the Create menu, holding the daily missions as MissionData.
 */
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// デイリーミッション
    /// </summary>
    [CreateAssetMenu]
    public class DailyMissionMasterData : ScriptableObject
    {
        public MissionData[] AllMissionData;
    }
}
