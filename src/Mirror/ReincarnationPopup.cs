using Il2CppDummyDll;
using System.Numerics;
using UnityEngine;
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
		}

		public void ShowReincarnationData(PopupController popupController)
		{
		}

		private void SetMPAmountText()
		{
		}

		private void CheckReincarnationButtonStatus()
		{
		}

		public void OnReincarnate()
		{
		}

		public void OnClose()
		{
		}

		private void RestartGame()
		{
		}

		public void OnWatchAd()
		{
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
