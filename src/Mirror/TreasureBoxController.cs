using System;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

namespace Mirror
{
    /// <summary>
    /// The treasure box that crosses the battle field: opening it gives its reward, cancelling it
    /// offers an ad.
    /// </summary>
    public class TreasureBoxController : MonoBehaviour
    {
        // The reward the box shows: its item's image and amount.
        public SpriteRenderer rewardImage;
        public Text amountText;

        private Transform startPosition;
        private EnumDict.TreasureRewardType rewardType;
        private Action<EnumDict.TreasureRewardType> onOpened;
        private Action onCancel;
        private Tween moveTween;

        private void Awake()
        {
            SetVisible(false);
        }

        /// <summary>
        /// The box comes in from startPosition each time it moves.
        /// </summary>
        public void Init(Transform startPosition)
        {
            this.startPosition = startPosition;
        }

        public void SetReward(EnumDict.TreasureRewardType rewardType, BigInteger amount, Sprite sprite)
        {
            this.rewardType = rewardType;
            rewardImage.sprite = sprite;
            amountText.text = BigNumberUtil.ToBigNumber(amount.ToString());
        }

        /// <summary>
        /// The box shows up at its start and moves to a random point of the field in moveTime. A
        /// tap opens it (Open) or turns it down (Cancel).
        /// </summary>
        public void MoveToRandPosition(float moveTime, Action<EnumDict.TreasureRewardType> onOpened, Action onCancel)
        {
            this.onOpened = onOpened;
            this.onCancel = onCancel;
            transform.position = startPosition.position;
            SetVisible(true);
            moveTween = transform.DOMove(new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(0f, 2f), 0f), moveTime);
        }

        public void Open()
        {
            onOpened?.Invoke(rewardType);
        }

        public void Cancel()
        {
            onCancel?.Invoke();
        }

        /// <summary>
        /// The box leaves; taps do nothing until it moves again.
        /// </summary>
        public void Despawn()
        {
            moveTween?.Kill();
            onOpened = null;
            onCancel = null;
            SetVisible(false);
        }

        private void SetVisible(bool visible)
        {
            rewardImage.gameObject.SetActive(visible);
            amountText.gameObject.SetActive(visible);
        }
    }
}
