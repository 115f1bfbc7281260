/*
 * Runs the game over screen: retry for a ticket, go to the shop, or watch a reward ad for tickets.
 * The ad count is kept in PlayerPrefs under WATCH_AD_AMOUNT with a cap of 5 and is shown as
 * count/5. TIPS counts shop visits and decides whether the shop button shows. InitGameOverUI fills
 * the texts, and it runs again after an ad reward so the ticket count is current.
 */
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
	        // bonusAmount is taken once here, from the tickets held.
			bonusAmount = User.Ticket;
			var count = PlayerPrefs.GetInt("WATCH_AD_AMOUNT");
			adBtnConutText.text = $"{count}/5";
		}

		// Update is called once per frame
		private void Update()
		{
			// sendAdAppearLog is never cleared, so the appear event is logged once per instance,
			// on the first frame the object is active.
			if(gameObject.activeSelf && !sendAdAppearLog)
			{
				sendAdAppearLog = true;
				LogManager.Instance.LogEventGameOverAdFunnel_Appear();
			}
		}

		public void InitGameOverUI()
		{
			revengeBtnText.text = string.Format(TextManager.Instance.GetText("popup2_text3"), User.Ticket);

			// The shop button shows only once TIPS reaches 2. Its text then adds bonusAmount with
			// thousands separators, so 12345 shows as "12,345".
			if(PlayerPrefs.GetInt("TIPS") < 2)
			{
				shopBtnText.text = TextManager.Instance.GetText("popup2_text2");
				shopBtnObject.SetActive(false);
			}
			else
			{
				shopBtnText.text = TextManager.Instance.GetText("popup2_text4") +
					string.Format(TextManager.Instance.GetText("popup2_text5"), bonusAmount.ToString("#,0", CultureInfo.InvariantCulture));
				shopBtnObject.SetActive(true);
			}
		}

		public void Activate(bool active)
		{
			gameObject.SetActive(active);
		}

		public void OnRevenge()
		{

			// A retry needs at least one ticket. Otherwise a popup shows and this screen stays
			// open.
			if(User.Ticket > 0)
			{
				gameItemController.UseTicket(1);
				gameController.PrepareForRevengae();
				Activate(false);
			}
			else
			{
				popupController.OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfTicket);
			}
		}

		public void OnShop()
		{
	        PlayerPrefs.SetInt("TIPS", PlayerPrefs.GetInt("TIPS") + 1);
			gameController.OnGoToShop();
			Activate(false);
		}

		public void OnAd()
		{
			LogManager.Instance.LogEventGameOverAdFunnel_Tap();
			OnWatchAd();
		}

		void OnWatchAd()
		{
			Scheduler.Instance.CheckRevengeAdSchedule();
			var localAdCount = PlayerPrefs.GetInt("WATCH_AD_AMOUNT");

			// Below 5 the ad plays. At 5 or more, a popup shows the ad reward instead.
			if(localAdCount < 5)
			{
				LogManager.Instance.LogEventGameOverAdFunnel_Watch();
				gameController.WatchRewardAd(OnRewarded, OnClosed, () => { });
			}
			else
			{
	            var (reward, remaintime) = gameController.GetAdReward();
	            popupController.OpenAdWatchPopup(EnumDict.GameItemType.Ticket, reward, null);
	        }
		}

		void OnRewarded()
		{
			LogManager.Instance.LogEventGameOverAdFunnel_Rewarded();
			BigInteger amount = gameController.GetAdReward().reward;

			// A reward below 1 is raised to 1, so a zero reward still gives one ticket.
			if(amount < 1)
				amount = 1;

			gameItemController.AddTicket(amount);
	        InitGameOverUI();
	        popupController.OpenItemGetPopupForGameItem(MasterDataManager.GetGameItemDataByType(EnumDict.GameItemType.Ticket), amount, null);
		}

		void OnClosed(bool rewarded)
		{
			// A watched ad counts toward the day's 5.
			if(rewarded)
			{
				var count = PlayerPrefs.GetInt("WATCH_AD_AMOUNT") + 1;
				PlayerPrefs.SetInt("WATCH_AD_AMOUNT", count);
				adBtnConutText.text = $"{count}/5";
			}
		}
	}
}
