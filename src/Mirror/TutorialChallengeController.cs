using UnityEngine;

namespace Mirror
{
	public class TutorialChallengeController : TutorialBaseController
	{
		public override void SetContents(int index)
		{
			this.tutorialTitle.text = this.TUTORIAL_TITLE_FORMAT.ToString();
			// tutorialSprites needs one entry for each page index that is passed in.
			this.tutorialImage.sprite = this.tutorialSprites[index];
			this.tutorialDesc.text = this.TUTORIAL_DESC_FORMAT.ToString();
		}
	}
}
