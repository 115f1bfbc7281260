using System;

namespace Mirror
{
	public class TutorialPopup : BasePopup
	{
		public void SetDate(EnumDict.TutorialType type, Action onClose)
		{
		}
	}
}
