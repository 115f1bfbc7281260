using System;
using System.Numerics;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// The treasure box that crosses the battle field: opening it gives its reward, cancelling it
    /// offers an ad.
    /// </summary>
    public class TreasureBoxController : MonoBehaviour
    {
        public void Init(Transform startPosition)
        {
        }

        public void SetReward(EnumDict.TreasureRewardType rewardType, BigInteger amount, Sprite sprite)
        {
        }

        public void MoveToRandPosition(float moveTime, Action<EnumDict.TreasureRewardType> onOpened, Action onCancel)
        {
        }

        public void Despawn()
        {
        }
    }
}
