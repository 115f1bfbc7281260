/*
 * Keeps the player's currency totals in the User store and the matching UI texts in step. Each Add
 * or Use method changes one total and then refreshes its text. Coins go to User.BattleCoin in
 * challenge levels and to User.Coin otherwise; after a max level clear, the normal coin credit
 * waits for a rank icon tween. Use methods deduct only when the total covers the amount and return
 * whether they did.
 */
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace Mirror
{
	public class GameItemController : MonoBehaviour
	{
		public void Init()
		{
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ticket, User.Ticket);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ribbon, User.Ribbon);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.MemoryPoint, User.MemoryPoint);
			if (GameManager.Instance.IsChallengeStadeLevel())
			{
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.BattleCoin);
				return;
			}
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.Coin);
		}

		/// <summary>
		/// The text is always rebuilt from the current User total for itemType, so biValue does not
		/// change what is shown. Item types not listed here do nothing.
		/// </summary>
		public void UpdateBigIntegerGameItemText(EnumDict.GameItemType itemType, BigInteger biValue)
		{
			switch (itemType)
			{
			case EnumDict.GameItemType.Coin:
			{
				if (GameManager.Instance.IsChallengeStadeLevel())
				{
					this.uiController.coinText.text = BigNumberUtil.ToBigNumber(User.BattleCoin.ToString());
					return;
				}
				this.uiController.coinText.text = BigNumberUtil.ToBigNumber(User.Coin.ToString());
				return;
			}
			case EnumDict.GameItemType.Candy:
				this.uiController.candyText.text = BigNumberUtil.ToBigNumber(User.Candy.ToString());
				return;
			case EnumDict.GameItemType.MemoryPoint:
				this.uiController.memoryPointText.text = BigNumberUtil.ToBigNumber(User.MemoryPoint.ToString());
				return;
			case EnumDict.GameItemType.Ticket:
				this.uiController.ticketText.text = BigNumberUtil.ToBigNumber(User.Ticket.ToString());
				return;
			case EnumDict.GameItemType.Ribbon:
				this.uiController.ribbonText.text = BigNumberUtil.ToBigNumber(User.Ribbon.ToString());
				return;
			default:
				return;
			}
		}

		private string ValidateItemAmount(BigInteger value)
		{
			// Any value at or above EnumDict.ItemAmountMax is written as that cap.
			return ((value < EnumDict.ItemAmountMax) ? value : EnumDict.ItemAmountMax).ToString();
		}

		public void AddCoin(BigInteger addValue, bool updateText = true)
		{
			if (GameManager.Instance.IsChallengeStadeLevel())
			{
				SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
				User.BattleCoin = BigInteger.Add(User.BattleCoin, addValue);
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.BattleCoin);
			}
			else
			{
				// The rank icon pulses to 2x, then 0.5x, then 1x, at 0.5 s per step. The coins are
				// credited and the text refreshed only when the first step ends, not at call time.
				bool isMaxLevelClear = GameManager.Instance.IsMaxLevelClear;
				if (isMaxLevelClear)
				{
					this.uiController.GoldRankingImage.transform.DOScale(new Vector3(2f, 2f, 2f), 0.5f).SetEase(Ease.Linear).OnComplete(delegate()
					{
						SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
						User.Coin = BigInteger.Add(User.Coin, addValue);
						if (updateText)
						{
							this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.Coin);
						}
						this.uiController.GoldRankingImage.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.Linear).OnComplete(delegate()
						{
							this.uiController.GoldRankingImage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.Linear);
						});
					});
				}
				else
				{
					SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
					User.Coin = BigInteger.Add(User.Coin, addValue);
				}
				// In the max-level-clear case this runs before the delayed credit, so it shows the
				// old total until the tween callback refreshes the text again.
				if (updateText)
				{
					this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.Coin);
				}
			}
		}

		public void AddCoinByEnemyKill(BigInteger addValue)
		{
			// The buff is a fraction. (1 + buff) × 100 becomes a whole BigInteger, truncating any
			// fraction, and the product is then divided by 100 with integer division. With buff
			// 0.5, a value of 250 gives 250 × 150 / 100 = 375, and a value of 3 gives 450 / 100 =
			// 4.
			this.AddCoin(BigInteger.Divide(BigInteger.Multiply(addValue, new BigInteger((1f + this.coinSkillBuff) * 100f)), 100), true);
		}

		public bool UseCoin(BigInteger minusValue)
		{
			bool result;
			if (GameManager.Instance.IsChallengeStadeLevel())
			{
				// A refused spend changes neither the total nor the text and returns false.
				// Spending exactly the total empties it.
				if (minusValue <= User.BattleCoin)
				{
					User.BattleCoin = BigInteger.Subtract(User.BattleCoin, minusValue);
					this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.BattleCoin);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				if (minusValue <= User.Coin)
				{
					User.Coin = BigInteger.Subtract(User.Coin, minusValue);
					this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Coin, User.Coin);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Stored as a fraction that AddCoinByEnemyKill reads, so 0.2 means 20% more coins per
		/// kill.
		/// </summary>
		public void SetCoinDropUpBuff(float buffValue)
		{
			this.coinSkillBuff = buffValue;
		}

		public float GetCoinDropUpBuff()
		{
			return this.coinSkillBuff;
		}

		public void AddCandy(BigInteger addValue)
		{
			User.Candy = BigInteger.Add(User.Candy, addValue);
			// Candy is the only currency here that plays SE_GET_ITEM.
			SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_GET_ITEM);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);
		}

		public bool UseCandy(BigInteger minusValue)
		{
			bool result;
			if (minusValue <= User.Candy)
			{
				User.Candy = BigInteger.Subtract(User.Candy, minusValue);
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void AddTicket(BigInteger addValue)
		{
			User.Ticket = BigInteger.Add(User.Ticket, addValue);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ticket, User.Ticket);
			// The explicit int conversion throws OverflowException for amounts outside the int
			// range, after the total and the text have already been updated. The same holds for
			// the ticket and ribbon log calls below.
			LogManager.Instance.LogEventGetTicket((int)addValue);
		}

		public bool UseTicket(BigInteger minusValue)
		{
			bool result;
			if (minusValue <= User.Ticket)
			{
				User.Ticket = BigInteger.Subtract(User.Ticket, minusValue);
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ticket, User.Ticket);
				LogManager.Instance.LogEventUseTicket((int)minusValue);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void AddRibbon(BigInteger addValue)
		{
			User.Ribbon = BigInteger.Add(User.Ribbon, addValue);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ribbon, User.Ribbon);
			LogManager.Instance.LogEventGetRibbon((int)addValue);
		}

		public bool UseRibbon(BigInteger minusValue)
		{
			bool result;
			if (minusValue <= User.Ribbon)
			{
				User.Ribbon = BigInteger.Subtract(User.Ribbon, minusValue);
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Ribbon, User.Ribbon);
				LogManager.Instance.LogEventUseRibbon((int)minusValue);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void AddMemoryPoint(BigInteger addValue)
		{
			User.MemoryPoint = BigInteger.Add(User.MemoryPoint, addValue);
			this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.MemoryPoint, User.MemoryPoint);
		}

		public bool UseMemoryPoint(BigInteger minusValue)
		{
			bool result;
			if (minusValue <= User.MemoryPoint)
			{
				User.MemoryPoint = BigInteger.Subtract(User.MemoryPoint, minusValue);
				this.UpdateBigIntegerGameItemText(EnumDict.GameItemType.MemoryPoint, User.MemoryPoint);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public UIController uiController;

		/// <summary>
		/// Stays zero until SetCoinDropUpBuff is called, which leaves kill rewards unscaled.
		/// </summary>
		private float coinSkillBuff;
	}
}
