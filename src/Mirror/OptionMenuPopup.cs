/*
 * Shows and edits the music volume, sound-effect volume, haptic and language options. Awake fills
 * the labels with localized text once, and Open loads the saved values into the controls before it
 * rebinds their listeners. Each change handler applies its value, then saves a new UserOption
 * built from the current controls and the language. The volume and language handlers do nothing
 * while SoundManager is not loaded. The haptic handler updates UserData even then, but saves only
 * once SoundManager is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class OptionMenuPopup : BaseMenuPopup
	{
		public Text bgmText;
		public Slider bgmSlider;
		public Text seText;
		public Slider seSlider;
		public Text hapticText;
		public Toggle hapticToggle;
		public Text tutorialText;
		public Text tutorialBtnText;
		public Text languageText;

		public LanguageToggleController[] languageToggles;

		private UserOption userOption;

		/// <summary>
		/// The labels are set only once, and a later language change refreshes just the language
		/// toggle names in this popup.
		/// </summary>
		private void Awake()
		{
			this.bgmText.text = TextManager.Instance.GetText("OPTION_BGM");
			this.seText.text = TextManager.Instance.GetText("OPTION_SE");
			this.hapticText.text = TextManager.Instance.GetText("OPTION_HAPTIC");
			this.tutorialText.text = TextManager.Instance.GetText("OPTION_TUTORIAL");
			this.tutorialBtnText.text = TextManager.Instance.GetText("OPTION_TUTORIAL_BTN");
			this.languageText.text = TextManager.Instance.GetText("OPTION_LANGUAGE");
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			// The saved options, shown again on every open.
			this.bgmSlider.value = UserData.Instance.userOption.bgmVolume;
			this.seSlider.value = UserData.Instance.userOption.seVolume;
			this.hapticToggle.isOn = UserData.Instance.userOption.haptic;
			for (int i = 0; i < this.languageToggles.Length; i++)
			{
				// Only the toggle whose language matches the saved integer language is switched
				// on.
				this.languageToggles[i].toggle.isOn = (int)this.languageToggles[i].language == UserData.Instance.userOption.language;
				this.languageToggles[i].languageNameText.text = TextManager.Instance.GetText(this.languageToggles[i].language.ToString());
				this.languageToggles[i].Init(this.OnLanguageValueChanged);
			}
			// Clearing the runtime listeners first keeps repeated opens from stacking duplicate
			// handlers; listeners set in the Inspector are not removed by RemoveAllListeners.
			this.bgmSlider.onValueChanged.RemoveAllListeners();
			this.bgmSlider.onValueChanged.AddListener(delegate(float value)
			{
				this.OnBGMValueChanged();
			});
			this.seSlider.onValueChanged.RemoveAllListeners();
			this.seSlider.onValueChanged.AddListener(delegate(float value)
			{
				this.OnSEValueChanged();
			});
			this.hapticToggle.onValueChanged.RemoveAllListeners();
			this.hapticToggle.onValueChanged.AddListener(delegate(bool isOn)
			{
				this.OnHapticValueChanged(this.hapticToggle.isOn);
			});
		}

		private void Save()
		{
			UserOption userOption = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, UserData.Instance.userOption.language);
			userOption.Save();
		}

		/// <summary>
		/// Besides BGM, this re-applies the SE volume too and replays the music, so a slider drag
		/// restarts playback with the new volume.
		/// </summary>
		public void OnBGMValueChanged()
		{
			if (SoundManager.IsLoaded())
			{
				SoundManager.Instance.SetBGMVolume(bgmSlider.value, true);
				SoundManager.Instance.RePlayBGM();
				SoundManager.Instance.SetSeVolume(seSlider.value, true);
				// Only a volume of exactly 0 switches SE off, and no handler in this popup
				// switches it back on.
				if (SoundManager.Instance.GetSeVolume() == 0f)
				{
					SoundManager.Instance.SetSEOn(false);
				}
				UserOption option = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, UserData.Instance.userOption.language);
				option.Save();
			}
		}

		public void OnSEValueChanged()
		{
			if (SoundManager.IsLoaded())
			{
				SoundManager.Instance.SetSeVolume(this.seSlider.value, false);
				if (SoundManager.Instance.GetSeVolume() == 0f)
				{
					SoundManager.Instance.SetSEOn(false);
				}
				UserOption option = new UserOption(bgmSlider.value, seSlider.value, hapticToggle.isOn, UserData.Instance.userOption.language);
				option.Save();
			}
		}

		private void OnHapticValueChanged(bool isOn)
		{
			// The haptic flag reaches UserData at once, but it is written to storage only when
			// SoundManager is loaded.
			UserData.Instance.userOption.haptic = isOn;
			if (SoundManager.IsLoaded())
			{
				UserOption option = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, UserData.Instance.userOption.language);
				option.Save();
			}
		}

		public void OnClickTutorial()
		{
			popupController.OpenTutorialSelectPopup();
		}

		/// <summary>
		/// Makes the language toggles exclusive by hand: only the selected one ends on, and every
		/// toggle's name text is fetched again.
		/// </summary>
		private void OnLanguageValueChanged(EnumDict.Language selectedLanguage)
		{
			if (SoundManager.IsLoaded())
			{
				UserData.Instance.userOption.language = (int)selectedLanguage;
				for (int i = 0; i < this.languageToggles.Length; i++)
				{
					if (selectedLanguage == this.languageToggles[i].language)
					{
						this.languageToggles[i].toggle.isOn = true;
					}
					else
					{
						this.languageToggles[i].toggle.isOn = false;
					}
					this.languageToggles[i].languageNameText.text = TextManager.Instance.GetText(this.languageToggles[i].language.ToString());
				}
				// The saved language is taken from the argument, which matches the value just
				// stored in UserData.
				UserOption option = new UserOption(bgmSlider.value, seSlider.value, hapticToggle.isOn, (int)selectedLanguage);
				option.Save();
			}
		}
	}
}
