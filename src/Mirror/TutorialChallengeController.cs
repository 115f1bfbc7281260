/*
 * For a page index, shows the title for this type, the sprite at that index and that page's
 * description, each wrapped in the base class formats.
 */
using UnityEngine;

namespace Mirror
{
	public class TutorialChallengeController : TutorialBaseController
	{
		public override void SetContents(int index)
		{
			this.tutorialTitle.text = string.Format(this.TUTORIAL_TITLE_FORMAT, TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)this.type));
			this.tutorialImage.sprite = this.tutorialSprites[index];
			this.tutorialDesc.text = string.Format(this.TUTORIAL_DESC_FORMAT, this.tutorialDescTexts[index]);
		}
	}
}
