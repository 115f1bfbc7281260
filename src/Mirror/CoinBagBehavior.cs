/*
 * Drops a coin bag along a short arc; when it opens, it adds its coins to User.Coin, shows the
 * open particle under a separate container and destroys the bag. PrepareAnimation must run first,
 * because it stores the amount, the callback and the container that Open reads. DropAndOpen runs
 * PrepareAnimation, hides the bag's sprite and then drops it. Drop(false) lands the bag and leaves
 * opening to a later Open call.
 */
using System;
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace Mirror
{
	public class CoinBagBehavior : DropObjectBehaviour
	{
		private void Awake()
		{
			this.spriteRenderer = base.GetComponent<SpriteRenderer>();
		}

		protected override void SetDropPath()
		{
			// The bag rises 1 unit, drifts up to 4 units sideways and lands 2 units below its
			// start: from (10, 5) it moves to (6..14, 6), then straight down to (that x, 3).
			base.dropPath1 = new Vector3(UnityEngine.Random.Range(base.transform.position.x - 4f, base.transform.position.x + 4f), base.transform.position.y + 1f, 0f);
			base.dropPath2 = new Vector3(base.dropPath1.x, base.dropPath1.y - 3f, 0f);
		}

		/// <summary>
		/// The bag is placed, its sprite and open particle are hidden and the container is shown;
		/// then it drops and opens when it lands.
		/// </summary>
		public void DropAndOpen(BigInteger coinValue, Action onOpen, Transform startPosition, Transform particlesContainer)
		{
			this.PrepareAnimation(coinValue, onOpen, startPosition, particlesContainer);
			if (this.openParticle != null)
			{
				this.openParticle.SetActive(false);
			}
			if (this.spriteRenderer != null)
			{
				this.spriteRenderer.enabled = false;
			}
			if (this.container != null)
			{
				// This runs after PrepareAnimation has hidden the container, so the container ends
				// up shown.
				this.container.gameObject.SetActive(true);
			}
			this.Drop();
		}

		public void PrepareAnimation(BigInteger coinValue, Action onOpen, Transform startPosition, Transform particlesContainer)
		{
			this.coinTextValue = coinValue;
			this.onOpenCallback = onOpen;
			this.container = particlesContainer;
			base.transform.position = startPosition.position;
			if (this.container != null)
			{
				this.container.gameObject.SetActive(false);
			}
		}

		public void Drop(bool openImmediately = true)
		{
			base.Drop(delegate()
			{
				if (openImmediately)
				{
					this.Open();
				}
			}, true);
		}

		private void OnCompleteDrop()
		{
			this.Open();
		}

		public void Open()
		{
			SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
			UIController uiController = FindObjectOfType<UIController>();
			if (uiController != null)
			{
				// The display gets the new total before the coins are added to User.Coin below.
				uiController.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.Coin + this.coinTextValue);
			}
			if (this.openParticle != null && this.container != null)
			{
				this.container.gameObject.SetActive(true);
				this.openParticle.SetActive(true);
				// Only the particle's parent is moved, and the move happens before Destroy below,
				// which in Unity also destroys anything still under the bag.
				this.openParticle.transform.parent.parent = this.container.transform;
			}
			User.Coin += this.coinTextValue;
			if (this.onOpenCallback != null)
			{
				this.onOpenCallback();
			}
			Destroy(base.gameObject);
		}

		[SerializeField]
		private GameObject openParticle;

		private SpriteRenderer spriteRenderer;

		private BigInteger coinTextValue;

		private Action onOpenCallback;

		private Transform container;
	}
}
