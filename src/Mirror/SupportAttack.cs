using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// How an equipped toy acts: what it does each AttackInterval seconds, and its effects.
    /// </summary>
    [System.Serializable]
    public class SupportAttack
    {
        public EnumDict.SupportType SupportType;
        public GameObject AttackEffect;
        public GameObject DisplayObject;
        public float AttackInterval;
        public float ApplyPerValue;
        public ChangeSortingOrder SortingLayerChange;
        public GameObject BossAppearPrefab;
    }
}
