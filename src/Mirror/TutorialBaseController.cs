/*
 * Base for tutorial panels. InitTutorialContents loads the panel's description pages from
 * TextManager and shows the first page, and subclasses override SetContents to fill the UI for a
 * page index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class TutorialBaseController : MonoBehaviour
	{
		public void InitTutorialContents()
		{
			// The key is "TutorialTitle" plus type's numeric value, for example "TutorialTitle2".
			// Pages append 1, 2, ….
			this.tutorialDescTexts = TextManager.Instance.GetTutorialDescTextArray(TextManager.TextType.TutorialTitle.ToString() + Convert.ToInt32(this.type).ToString());
			this.SetContents(0);
		}

		public int GetTutorialLength()
		{
			return this.tutorialDescTexts.Length;
		}

		public virtual void SetContents(int index)
		{
		}

		protected readonly string TUTORIAL_TITLE_FORMAT = "<voffset=0.1em>{0}</voffset>";

		protected readonly string TUTORIAL_DESC_FORMAT = "<size=30><voffset=0.5em>{0}</voffset></size>";

		public Text tutorialTitle;

		public Text tutorialProgress;

		public Image tutorialImage;

		public Sprite[] tutorialSprites;

		public Text tutorialDesc;

		public Image Image1;

		public Image Image2;

		[SerializeField]
		protected EnumDict.TutorialType type;

		protected string[] tutorialDescTexts;
	}
}
