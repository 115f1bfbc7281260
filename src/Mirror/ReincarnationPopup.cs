using Il2CppDummyDll;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Mirror
{
	public class ReincarnationPopup : BasePopup
	{
		/// <summary>
		/// Unity calls Update every frame while this component is enabled, so anything placed here
		/// runs continuously.
		/// </summary>
		private void Update()
		{
			this.CheckReincarnationButtonStatus();
		}

		/// <summary>
		/// The stage reached and what reincarnating pays for it: one candy and one memory point a
		/// stage. GameController.StartReincarnate keeps the payout until EndReincarnate pays it.
		/// </summary>
		public void ShowReincarnationData(PopupController popupController)
		{
			this.stageNo = (int)CurrentUser.Progress;
			this.candyAmount = this.stageNo;
			this.mpAmount = this.stageNo;
			popupController.gameController.StartReincarnate(this.candyAmount, this.mpAmount);
			this.currentEnemyNoText.text = this.stageNo.ToString();
			this.candyAmountText.text = BigNumberUtil.ToBigNumber(this.candyAmount.ToString());
			this.SetMPAmountText();
			// The ad doubles the payout only while the event runs.
			this.adButtonObj.SetActive(!EventData.Instance.IsEventEnd());
			this.CheckReincarnationButtonStatus();
		}

		private void SetMPAmountText()
		{
			this.memoryAmountText.text = this.mpAmount.ToString();
		}

		private void CheckReincarnationButtonStatus()
		{
			bool canReincarnate = ReincarnationPopup.CanReincarnate();
			this.reincarnateButtonObj.SetActive(canReincarnate);
			this.unableButtonObj.SetActive(!canReincarnate);
		}

		/// <summary>
		/// The stage must be at least REINCARNATION_ACTIVATE_COUNT, and after the first
		/// reincarnation REINCARNATION_ACTIVATE_HOURS must have passed since the last one.
		/// </summary>
		public static bool CanReincarnate()
		{
			return (int)CurrentUser.Progress >= Consts.REINCARNATION_ACTIVATE_COUNT
				&& (CurrentUser.ReincarnationCount == 0 || Scheduler.Instance.GetReincarnationScheduleDiff().TotalHours >= Consts.REINCARNATION_ACTIVATE_HOURS);
		}

		public void OnReincarnate()
		{
			LogManager.Instance.LogEventReincarnation(this.stageNo.ToString());
			this.RestartGame();
		}

		public void OnClose()
		{
			this.Close();
		}

		/// <summary>
		/// Pays the payout, sets the progress back to the first stage (the level, skills, toys,
		/// memories and balances stay), saves and starts the play scene again.
		/// </summary>
		private void RestartGame()
		{
			Debug.Log("Reincarnation: candy +" + CurrentUser.ReincarnationGetCandy + ", memory points +" + CurrentUser.reincarnationGetMemoryPoint);
			this.popupController.gameController.EndReincarnate();
			CurrentUser.ReincarnationCount++;
			CurrentUser.Progress = 0;
			CurrentUser.newProgress = 0;
			CurrentUser.bossKillCount = 0;
			CurrentUser.gateKeepFlag = false;
			CurrentUser.tekiNumber = 0;
			CurrentUser.killCountNormal = 0;
			CurrentUser.killCountRevenge = 0;
			CurrentUser.killCountGate_SkipCalc = 0;
			Scheduler.Instance.ResetReincarnationSchedule();
			SaveController.Instance.SaveGame();
			SceneManager.LoadScene("PlayScene");
		}

		public void OnWatchAd()
		{
			this.popupController.gameController.ShowReincarnationAd();
			this.adButtonObj.SetActive(false);
		}

		private void OnRewarded()
		{
		}

		private void OnClosed(bool rewarded)
		{
		}

		public Text titleText;

		public Text explainText;

		public Text currentEnemyNoText;

		public Text candyAmountText;

		public Text memoryAmountText;

		public Text aboutEnemyNoText;

		public GameObject reincarnateButtonObj;

		public Text reincarnationButtonText;

		public GameObject unableButtonObj;

		public Text unalbeButtonText;

		public GameObject adButtonObj;

		public Text adButtonText1;

		public Text adButtonText2;

		/// <summary>
		/// Candy is held as a BigInteger, which has no fixed upper bound, while mpAmount and
		/// stageNo stay in int range.
		/// </summary>
		private BigInteger candyAmount;

		private int mpAmount;

		private int stageNo;
	}
}
