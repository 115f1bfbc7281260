namespace Mirror
{
    public class TutorialToysController : TutorialBaseController
    {
        /// <summary>
        /// The title and the page's text, as the challenge tutorial shows them.
        /// </summary>
        public override void SetContents(int index)
        {
            tutorialTitle.text = string.Format(TUTORIAL_TITLE_FORMAT, TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)type));
            tutorialDesc.text = string.Format(TUTORIAL_DESC_FORMAT, tutorialDescTexts[index]);
        }
    }
}
