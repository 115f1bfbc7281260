/*
 * Fills each bonus slot of a login bonus calendar from its data and the index of the bonus being
 * claimed, and passes the claim and watch-ad taps to the callbacks given in ShowLoginBonus.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	public class LoginBonusPopup : BasePopup {
		public void ShowLoginBonus(PopupController popupController, LoginBonusData[] loginBonusDatas, int getBonusIndex, Action onGetBonus, Action onWatchAd) {
			this.getBonusIndex = getBonusIndex;
			this.onGetBonus = onGetBonus;
			this.onWatchAd = onWatchAd;
			// The loop runs over the bonusInfos slots, so loginBonusDatas needs at least that many
			// entries or the indexing throws.
			for (int i = 0; i < bonusInfos.Length; i++) {
				bonusInfos[i].Init(loginBonusDatas[i], getBonusIndex);
			}
		}

		private void PlayStampAnimation() {
		}

		private void OnEndStampAnimation() {
		}

		public void OnGetBonus() {
			onGetBonus();
		}

		public void OnClickAd() {
			onWatchAd();
		}

		public Text titleText;

		public GameObject getButtonObject;

		public GameObject adButtonObject;

		public Text getButtonText;

		public Text adButtonText;

		public Image blink;

		public LoginBonusInfoController[] bonusInfos;

		public GameObject stampEffect;

		private int getBonusIndex;

		private Tweener blinkTween;

		private Tweener getButtonTween;

		private Tweener adButtonTween;

		private Action onGetBonus;

		private Action onWatchAd;
	}
}
