using System.Numerics;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Works out the player's final damage values from level, toys, memories and skills.
    /// </summary>
    public class DamageCalcController : MonoBehaviour
    {
        /// <summary>
        /// A soldier hits with the player's damage of the level. A toy hits with that damage times
        /// the toy damage rates of the battle's supports, each at its owned level (1 if not owned).
        /// </summary>
        public void CalculateFinalDamage()
        {
            CurrentUser.soldierDamage = TextManager.Instance.GetPlayerDamage(CurrentUser.Level);
            CurrentUser.toyDamage = BigInteger.Zero;
            foreach (SupportData toy in FindObjectOfType<GameController>().SupportData)
            {
                UserToy userToy = UserData.Instance.userToys.userToys.Find(o => o.id == toy.id);
                CurrentUser.toyDamage += BigNumberUtil.MultiplyBigNumberByFloat(CurrentUser.soldierDamage, TextManager.Instance.GetToysDamage(toy.id, userToy == null ? 1 : userToy.level));
            }
        }
    }
}
