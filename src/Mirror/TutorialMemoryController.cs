namespace Mirror
{
    public class TutorialMemoryController : TutorialBaseController
    {
        /// <summary>
        /// This page has nothing to switch, so every index is ignored.
        /// </summary>
        public override void SetContents(int index)
        {
            return;
        }
    }
}
