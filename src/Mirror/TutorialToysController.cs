namespace Mirror
{
    public class TutorialToysController : TutorialBaseController
    {
        /// <summary>
        /// Nothing changes per page, so the index is ignored.
        /// </summary>
        public override void SetContents(int index)
        {
        }
    }
}
