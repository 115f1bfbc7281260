using System;

namespace Mirror
{
	public class TutorialPopup : BasePopup
	{
		/// <summary>
		/// One page set a tutorial, in EnumDict.TutorialType's order from HowToPlay.
		/// </summary>
		public TutorialBaseController[] tutorials;

		private TutorialBaseController currentTutorial;

		private int page;

		private Action onClose;

		/// <summary>
		/// Shows the type's page set from its first page.
		/// </summary>
		public void SetDate(EnumDict.TutorialType type, Action onClose)
		{
			this.onClose = onClose;
			foreach (TutorialBaseController tutorial in this.tutorials)
			{
				tutorial.gameObject.SetActive(false);
			}
			this.currentTutorial = this.tutorials[(int)type - 1];
			this.currentTutorial.gameObject.SetActive(true);
			this.page = 0;
			this.currentTutorial.InitTutorialContents();
			this.ShowProgress();
		}

		/// <summary>
		/// The next page; after the last one the popup closes.
		/// </summary>
		public void OnClickNext()
		{
			if (this.page + 1 >= this.currentTutorial.GetTutorialLength())
			{
				this.OnClose();
				return;
			}
			this.page++;
			this.currentTutorial.SetContents(this.page);
			this.ShowProgress();
		}

		/// <summary>
		/// Closes the popup, then runs the callback it was opened with.
		/// </summary>
		public void OnClose()
		{
			this.currentTutorial.gameObject.SetActive(false);
			this.Close();
			this.onClose?.Invoke();
		}

		private void ShowProgress()
		{
			this.currentTutorial.tutorialProgress.text = (this.page + 1) + "/" + this.currentTutorial.GetTutorialLength();
		}
	}
}
