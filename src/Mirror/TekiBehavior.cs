using System.Numerics;
using UnityEngine;

namespace Mirror
{
	public class TekiBehavior : MonoBehaviour
	{
		/// <summary>
		/// HP always reads the shared boss maximum; the remaining HP for this boss is in LeftHP.
		/// </summary>
		public BigInteger HP
		{
			get
			{
				return GameManager.Instance.BossMaxHP;
			}
		}

		public BigInteger LeftHP
		{
			get
			{
				return this.hp;
			}
		}

		public BigInteger Coin
		{
			get
			{
				return this.coin;
			}
		}

		private void Awake()
		{
			this._spriteRenderer = base.GetComponentInChildren<SpriteRenderer>();
			this.SetBossSize();
		}

		/// <summary>
		/// Every tenth stage gets factor 500 for a gatekeeper and 100 otherwise. Stages ending in 5
		/// to 9 get 50*(r-4), so 5 gives 50, 7 gives 150 and 9 gives 250. Stages ending in 1 to 4
		/// keep the base coin.
		/// </summary>
		public void Init(int stageNo, bool isGateKeeper)
		{
			this.coin = GameManager.Instance.CalculateCoin();
			bool flag = stageNo % 10 == 0;
			if (flag)
			{
				bool flag2 = isGateKeeper;
				if (flag2)
				{
					this.coin = this.coin.MultiplyByPercentValue(500);
				}
				else
				{
					this.coin = this.coin.MultiplyByPercentValue(100);
				}
				RuntimeAnimatorController runtimeAnimatorController = GameManager.Instance.gameSceneManager.gameController.GetBossTypeAnimController(stageNo);
				// Only bosses on every tenth stage are raised to sorting order 5.
				this._spriteRenderer.sortingOrder = 5;
				bool flag3 = runtimeAnimatorController != null;
				if (flag3)
				{
					this._spriteRenderer.gameObject.AddComponent<Animator>().runtimeAnimatorController = runtimeAnimatorController;
				}
				else
				{
					Debug.LogError("無指定");
				}
			}
			else
			{
				bool flag4 = stageNo % 10 >= 5;
				if (flag4)
				{
					this.coin = this.coin.MultiplyByPercentValue(50 * (1 + stageNo % 10 - 5));
				}
			}
			this.hp = GameManager.Instance.BossMaxHP;
			BaseMonoBehaviour<UIController>.MyInstantiate<GameObject>(GameManager.Instance.gameSceneManager.gameController.supportItemController.mySupportInfoList[GameManager.Instance.supportIndex].BossAppearPrefab, GameManager.Instance.gameSceneManager.gameController.transform);
			// Init applies the same 2.5 size as Awake.
			this.SetBossSize();
		}

		public void SetSpeite(Sprite sprite)
		{
			this._spriteRenderer.sprite = sprite;
		}

		private void SetBossSize()
		{
			this._spriteRenderer.gameObject.transform.localScale = Vector3.one * 2.5f;
		}

		private SpriteRenderer _spriteRenderer;

		private BigInteger hp;

		private BigInteger coin;
	}
}
