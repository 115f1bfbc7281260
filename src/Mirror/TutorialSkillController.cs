/*
 * Sets the skill tutorial title and description from keys built from the page number, so index 0
 * reads "tutorial_skill_01".
 */
using I2.Loc;

namespace Mirror
{
    public class TutorialSkillController : TutorialBaseController
    {
        public override void SetContents(int index)
        {
            tutorialTitle.text = TextManager.Instance.GetText("tutorial_skill_0" + (index + 1));
            tutorialDesc.text = TextManager.Instance.GetText("tutorial_skill_0" + (index + 1) + "_desc");
        }
    }
}
