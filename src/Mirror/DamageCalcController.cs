using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Works out the player's final damage values from level, toys, memories and skills.
    /// </summary>
    public class DamageCalcController : MonoBehaviour
    {
        public void CalculateFinalDamage()
        {
        }
    }
}
