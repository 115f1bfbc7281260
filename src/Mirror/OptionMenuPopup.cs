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

		private void Awake()
		{
			LocalizationHelper.GetText("OPTION_BGM", delegate(string localizedText1)
			{
				LocalizationHelper.GetText("OPTION_SE", delegate(string localizedText2)
				{
					LocalizationHelper.GetText("OPTION_HAPTIC", delegate(string localizedText3)
					{
						LocalizationHelper.GetText("OPTION_TUTORIAL", delegate(string localizedText4)
						{
							LocalizationHelper.GetText("OPTION_TUTORIAL_BTN", delegate(string localizedText5)
							{
								LocalizationHelper.GetText("OPTION_LANGUAGE", delegate(string localizedText6)
								{
									this.bgmText.text = localizedText1;
									this.seText.text = localizedText2;
									this.hapticText.text = localizedText3;
									this.tutorialText.text = localizedText4;
									this.tutorialBtnText.text = localizedText5;
									this.languageText.text = localizedText6;
								});
							});
						});
					});
				});
			});
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			this.bgmSlider.onValueChanged.AddListener(delegate(float value)
			{
				this.OnBGMValueChanged();
			});
			this.seSlider.onValueChanged.AddListener(delegate(float value)
			{
				this.OnSEValueChanged();
			});
			this.hapticToggle.onValueChanged.AddListener(delegate(bool isOn)
			{
				this.OnHapticValueChanged(this.hapticToggle.isOn);
			});
		}

		private void Save()
		{
			UserOption userOption = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, 1);
			SoundManager.SaveOption(userOption);
		}

		public void OnBGMValueChanged()
		{
			if (SoundManager.IsLoaded())
			{
				SoundManager.GetInstance().SetBGMVolume(bgmSlider.value, true);
				SoundManager.GetInstance().RePlayBGM();
				SoundManager.GetInstance().SetSeVolume(seSlider.value, true);
				if (SoundManager.GetInstance().GetSeVolume() == 0f)
				{
					SoundManager.GetInstance().SetSEOn(false);
				}
				UserOption option = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, 1);
				SoundManager.SaveOption(option);
			}
		}

		public void OnSEValueChanged()
		{
			if (SoundManager.IsLoaded())
			{
				SoundManager.GetInstance().SetSeVolume(this.seSlider.value, false);
				if (SoundManager.GetInstance().GetSeVolume() == 0f)
				{
					SoundManager.GetInstance().SetSEOn(false);
				}
				UserOption option = new UserOption(bgmSlider.value, seSlider.value, hapticToggle.isOn, 1);
				SoundManager.SaveOption(option);
			}
		}

		private void OnHapticValueChanged(bool isOn)
		{
			HapticManager.hapticOn = isOn;
			if (SoundManager.IsLoaded())
			{
				UserOption option = new UserOption(this.bgmSlider.value, this.seSlider.value, this.hapticToggle.isOn, 1);
				SoundManager.SaveOption(option);
			}
		}

		public void OnClickTutorial()
		{
			base.ClosePopup();
		}

		private void OnLanguageValueChanged(EnumDict.Language selectedLanguage)
		{
			if (SoundManager.IsLoaded())
			{
				LocalizationHelper.SetLanguage(selectedLanguage);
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
					this.languageToggles[i].languageNameText.text = LocalizationHelper.GetText(this.languageToggles[i].language.ToString());
				}
				UserOption option = new UserOption(bgmSlider.value, seSlider.value, hapticToggle.isOn, 1);
				SoundManager.SaveOption(option);
			}
		}
	}
}
