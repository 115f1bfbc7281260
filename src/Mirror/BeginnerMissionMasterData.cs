/*
 * ScriptableObject asset, made from the Create menu, holding the beginner missions as MissionData.
 */
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// ビギナーミッション
    /// </summary>
    [CreateAssetMenu]
    public class BeginnerMissionMasterData : ScriptableObject
    {
        public MissionData[] AllMissionData;
    }
}
