/*
 * Passes this component's language to a callback each time its toggle turns on.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class LanguageToggleController : MonoBehaviour
	{
		public EnumDict.Language language;

		public Toggle toggle;

		public Text languageNameText;

		private bool init;

		private Action<EnumDict.Language> onLanguageChanged;

		public void Init(Action<EnumDict.Language> onLanguageChanged)
		{
			this.onLanguageChanged = onLanguageChanged;
			// The flag keeps repeated Init calls from adding the listener twice; later calls only
			// swap the callback.
			if (!init)
			{
				init = true;
				toggle.onValueChanged.AddListener(OnValueChanged);
			}
		}

		private void OnValueChanged(bool isOn)
		{
			if (isOn && onLanguageChanged != null)
			{
				onLanguageChanged(language);
			}
		}
	}
}
