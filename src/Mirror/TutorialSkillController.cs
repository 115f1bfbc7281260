using Caldalor;
using I2.Loc;

namespace Mirror
{
    public class TutorialSkillController : TutorialBaseController
    {
        /// <summary>
        /// Only the two text terms change per page. The images stay as they are.
        /// </summary>
        public override void SetContents(int index)
        {
            LocalizedString text1 = Contents01.Text;
            text1.mTerm = "tutorial_skill_0" + (index + 1);

            LocalizedString text2 = Contents02.Text;
            text2.mTerm = "tutorial_skill_0" + (index + 1) + "_desc";
        }
    }
}
