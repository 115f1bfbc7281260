using DragonU3DSDK;
using DragonU3DSDK.Storage;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class LoginBonusInfoController : MonoBehaviour
	{
		private readonly string DAY_FORMAT;

		public Text dayText;

		public Image bonusIcon;

		public Text amountText;

		public GameObject stamp;

		public void Init(LoginBonusData bonusData, int getBonusIndex)
		{
			int dayIndex = 0;
			// The loop always breaks after its first pass, so only the first reward is shown and
			// the day reads as 1.
			foreach (LoginBonusType bonusType in bonusData.RewardList)
			{
				// Days past the claimed index are dimmed to half alpha. With dayIndex at 0, this
				// runs only for a negative getBonusIndex.
				if (dayIndex > getBonusIndex)
				{
					Color dayColor = dayText.color;
					dayColor.a = 0.5f;
					dayText.color = dayColor;
					bonusIcon.color = dayColor;
					Text text = amountText;
					Color amountColor = amountText.color;
					float alpha = 0.5f;
					amountColor.a = alpha;
					text.color = amountColor;
				}
				int amount = bonusType.Amount;
				EnumDict.LoginBonusType type = (EnumDict.LoginBonusType)bonusType.BonusType;
				Sprite bonusSprite = GetBonusSprite(type);
				bonusIcon.sprite = bonusSprite;
				amountText.text = amount.ToString();
				dayText.text = string.Format(DAY_FORMAT, dayIndex + 1);
				break;
			}
		}

		private Sprite GetBonusSprite(EnumDict.LoginBonusType type)
		{
			return null;
		}
	}
}
