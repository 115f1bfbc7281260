using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
using System.Globalization;

namespace Mirror
{
	public class GameOverUIController : MonoBehaviour
	{
		public GameController gameController;
		public PopupController popupController;
		public GameItemController gameItemController;
		public Text revengeBtnText;
		public Text tipsText;
		public Text shopBtnText;
		public GameObject shopBtnObject;
		public GameObject adBtnObject;
		public Text adBtnText;
		public Text adBtnConutText;

		private BigInteger bonusAmount;
		private bool sendAdAppearLog = false;
		// Use this for initialization
		private void Awake()
		{
	        // bonusAmount is parsed once here. If Amount is not an integer string, it stays 0.
	        WaveKeyItemInfo waveKeyItemInfo = gameItemController.GetWaveKeyItemInfo();
			var bonusStr = waveKeyItemInfo.Amount;
			BigInteger.TryParse(bonusStr, out bonusAmount);
			var count = GameDataController.GetLocalUserDataInt((int)EnumDict.LocalData.WATCH_AD_AMOUNT);
			// Shows watched ads out of 5, the same limit OnWatchAd checks.
			adBtnConutText.text = $"{count}/5";
		}

		// Update is called once per frame
		private void Update()
		{
			if(gameObject.activeSelf && !sendAdAppearLog)
			{
				sendAdAppearLog = true;
			}
		}

		public void InitGameOverUI()
		{
	        WaveKeyItemInfo waveKeyItemInfo = gameItemController.GetWaveKeyItemInfo();
			revengeBtnText.text = string.Format(StringLoader.GetText("popup2_text3"), waveKeyItemInfo.Amount);

			// The shop button appears only once TIPS is 2 or more. OnShop adds 1 to TIPS.
			if(GameDataController.GetLocalUserDataInt((int)EnumDict.LocalData.TIPS) < 2)
			{
				shopBtnText.text = StringLoader.GetText("popup2_text2");
				shopBtnObject.SetActive(false);
			}
			else
			{
				shopBtnText.text = StringLoader.GetText("popup2_text4") +
					string.Format(StringLoader.GetText("popup2_text5"), bonusAmount.ToString("#,0", CultureInfo.InvariantCulture));
				shopBtnObject.SetActive(true);
			}
		}

		public void Activate(bool active)
		{
			gameObject.SetActive(active);
		}

		public void OnRevenge()
		{

			int waveKeyCount = gameController.gameItemController.GetKeyAmount(false);

			// A retry needs at least one wave key. Otherwise a popup shows and this screen stays
			// open.
			if(waveKeyCount > 0)
			{
				gameController.RetryMission();
				Activate(false);
			}
			else
			{
				popupController.PopUpNotEnoughItem(false);
			}
		}

		public void OnShop()
		{
	        GameDataController.SetLocalUserDataInt((int) EnumDict.LocalData.TIPS, GameDataController.GetLocalUserDataInt((int) EnumDict.LocalData.TIPS) + 1);
			gameController.gameState = GameController.GameState.OpenGoldShop;
			Activate(false);
		}

		public void OnAd()
		{
			OnWatchAd();
		}

		void OnWatchAd()
		{
			var localAdCount = GameDataController.GetLocalUserDataInt((int)EnumDict.LocalData.WATCH_AD_AMOUNT);

			// Below 5 watched ads, an ad is requested and rewarded on completion. At 5 or more,
			// the ad popup shows the current reward and remaining time instead.
			if(localAdCount < 5)
			{
				gameController.callbackShowAd = () => {
	                Debug.Log("Ad,");
	            };

				gameController.callbackShowAdComplete = OnRewarded;
				gameController.callbackShowAdError = null;
				gameController.RequestShowAds();
			}
			else
			{
	            var (reward, remaintime) = gameController.GetAdReward();
	            gameController.popupController.adPopUp.Initialize(reward.ToString(), remaintime, 2006);
	            gameController.popupController.adPopUpObject.SetActive(true);
	        }
		}

		void OnRewarded()
		{
			BigInteger amount = gameController.GetAdReward().Item1;

			// The reward is never less than 1.
			if(amount < 1)
				amount = 1;

			// The receipt key joins the user id, item 2006 and the local yyMMdd date, so rewards
			// on the same local day share one key.
			var param = new UserItemInfo.RequestParam
			{
				Amount = amount.ToString(),
				ItemId = 2006,
				ReceiptKey = string.Format("{0}_{1}_{2}", GameDataController.GetUserId(), "2006", System.DateTime.Now.ToString("yyMMdd")),
				IsOn = false
			};

			gameItemController.UpdateItemData(param);
	        gameController.SetKeyButton();
	        gameController.popupController.PopUpAdComplete(amount.ToString());
		}

		void OnClosed(bool rewarded)
		{

		}
	}
}
