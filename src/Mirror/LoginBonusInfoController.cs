using DragonU3DSDK;
using DragonU3DSDK.Storage;
using I2.Loc;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class LoginBonusInfoController : MonoBehaviour
	{
		private string DAY_FORMAT => ScriptLocalization.Get("DAY_FORMAT");

		public Text dayText;

		public Image bonusIcon;

		public Text amountText;

		public GameObject stamp;

		public void Init(LoginBonusData bonusData, int getBonusIndex)
		{
			// The entry's id is its day, so day 1 has index 0.
			int dayIndex = bonusData.id - 1;
			{
				// Days past the claimed index are dimmed to half alpha.
				if (dayIndex > getBonusIndex)
				{
					Color dayColor = dayText.color;
					dayColor.a = 0.5f;
					dayText.color = dayColor;
					bonusIcon.color = dayColor;
					Color amountColor = amountText.color;
					amountColor.a = 0.5f;
					amountText.color = amountColor;
				}
				int amount = int.Parse(bonusData.bonusAmount);
				bonusIcon.sprite = GetBonusSprite(bonusData.bonusType);
				amountText.text = amount.ToString();
				dayText.text = string.Format(DAY_FORMAT, dayIndex + 1);
				// The days up to the one claimed now are stamped.
				stamp.SetActive(dayIndex <= getBonusIndex);
			}
		}

		private Sprite GetBonusSprite(EnumDict.LoginBonusType type)
		{
			// The login bonus types are named as the game items they pay.
			return MasterDataManager.GetGameItemDataByType((EnumDict.GameItemType)System.Enum.Parse(typeof(EnumDict.GameItemType), type.ToString())).sprite;
		}
	}
}
