/*
 * ScriptableObject asset, made from the Create menu, holding the staff credit lines as
 * CreditNameData.
 */
using UnityEngine;

namespace Mirror {
    /// <summary>
    /// スタッフクレジット
    /// </summary>
    [CreateAssetMenu]
    public class CreditNameMasterData : ScriptableObject
    {
        public CreditNameData[] AllCreditNameData;
    }
}
