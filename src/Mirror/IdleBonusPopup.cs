/*
 * Shows an idle bonus amount as ready-formatted text and passes its two button taps, taking the
 * bonus or watching an ad, to the callbacks given in ShowIdleBonus.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror {

	public class IdleBonusPopup : BasePopup {
		public void ShowIdleBonus(PopupController popupController, string bonusValue, Action onGetBonus, Action onWatchAd) {
			bonusText.text = bonusValue;
			getBonusCallback = onGetBonus;
			watchAdCallback = onWatchAd;
		}

		private void PlayBlinkAnimation() {
		}

		public void OnClickGetBonus() {
			// Called without a null check, so ShowIdleBonus must set both callbacks before either
			// button is tapped.
			getBonusCallback();
		}

		public void OnClickAd() {
			watchAdCallback();
		}

		public Text titleText;

		public Text thanksText;

		public Image blink;

		public Image coinIcon;

		public Text bonusText;

		public Text bonusGetText;

		public Text getButtonText;

		public Text watchAdText;

		private Action getBonusCallback;

		private Action watchAdCallback;

		private Tweener blinkTween;
	}
}
