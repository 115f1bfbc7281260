/*
 * Sets up the current teki: its coin reward by stage number, a boss animator on boss stages, the
 * support's boss-appear prefab and a fixed 2.5x sprite scale. HP and LeftHP are read live from
 * GameManager and GameController, not from this object's fields.
 */
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace Mirror
{
	public class TekiBehavior : MonoBehaviour
	{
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
				return FindObjectOfType<GameController>().TekiActualLife;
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

		public void Init(int stageNo, bool isGateKeeper)
		{
			this.coin = TextManager.Instance.GetTekiCoin(stageNo);
			// Boss stages are multiples of Consts.STEP_FOR_BOSS. This check runs first, so a boss
			// stage never gets the last-digit bonus below.
			if (stageNo % Consts.STEP_FOR_BOSS == 0)
			{
				if (isGateKeeper)
				{
					// 500 / 100f gives a gatekeeper boss five times the base coin; other bosses
					// keep a factor of 1.
					this.coin = BigNumberUtil.MultiplyBigNumberByFloat(this.coin, 500 / 100f);
				}
				else
				{
					this.coin = BigNumberUtil.MultiplyBigNumberByFloat(this.coin, 100 / 100f);
				}
				RuntimeAnimatorController runtimeAnimatorController = FindObjectOfType<GameController>().GetBossTypeAnimController(stageNo);
				this._spriteRenderer.sortingOrder = 5;
				if (runtimeAnimatorController != null)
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
				if (stageNo % 10 >= 5)
				{
					// For last digits 5 to 9 the factor is 0.5, 1.0, 1.5, 2.0 and 2.5; stage 17
					// gives 50 × (1 + 7 − 5) / 100 = 1.5. Digits 0 to 4 keep the base coin.
					this.coin = BigNumberUtil.MultiplyBigNumberByFloat(this.coin, 50 * (1 + stageNo % 10 - 5) / 100f);
				}
			}
			this.hp = GameManager.Instance.BossMaxHP;
			// supportIndex is a 0-based index into mySupportList.
			Instantiate(FindObjectOfType<GameController>().mySupportList[GameManager.Instance.supportIndex].BossAppearPrefab, FindObjectOfType<GameController>().transform);
			this.SetBossSize();
		}

		public void SetSpeite(Sprite sprite)
		{
			this._spriteRenderer.sprite = sprite;
		}

		public void DeactivateWithEffect()
		{
			base.gameObject.SetActive(false);
		}

		private void SetBossSize()
		{
			this._spriteRenderer.gameObject.transform.localScale = Vector3.one * 2.5f;
		}

		private SpriteRenderer _spriteRenderer;

		private BigInteger hp;

		private BigInteger coin;

		public bool isSkillIfNotSkillDisable;
	}
}
