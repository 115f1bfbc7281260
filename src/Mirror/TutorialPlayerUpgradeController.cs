/*
 * Shows the player upgrade tutorial pages. Page 0 shows only Image1 and page 1 only Image2. Index
 * 1 reads "tutorial_player_upgrade_02" and its "_desc" key, and other pages change only the text.
 */
using I2.Loc;

namespace Mirror
{
    public class TutorialPlayerUpgradeController : TutorialBaseController
    {
        public override void SetContents(int index)
        {
            tutorialTitle.text = TextManager.Instance.GetText("tutorial_player_upgrade_0" + (index + 1));
            tutorialDesc.text = TextManager.Instance.GetText("tutorial_player_upgrade_0" + (index + 1) + "_desc");

            switch (index)
            {
                case 0:
                    Image1.gameObject.SetActive(true);
                    Image2.gameObject.SetActive(false);
                    break;
                case 1:
                    Image1.gameObject.SetActive(false);
                    Image2.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
