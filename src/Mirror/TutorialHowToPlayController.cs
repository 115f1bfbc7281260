/*
 * Fills the how-to-play pages with localized text and a looping finger animation. Swipe and Tap
 * each call KillTween, build a 3-second DOTween sequence kept in tween, and on completion start a
 * coroutine that waits and calls the same method again. The loop runs until KillTween or the next
 * page change.
 */
using System.Collections;
using DG.Tweening;
using I2.Loc;
using UnityEngine;

namespace Mirror
{
    public partial class TutorialHowToPlayController : TutorialBaseController
    {
        [SerializeField]
        public Transform fingerSwipe;
        [SerializeField]
        public Transform fingerTap;
        [SerializeField]
        public GameObject tapEffect;

        Tween tween;

        /// <summary>
        /// Page 0 shows Image2 with the swipe loop, and page 1 shows Image1 with the tap loop. Any
        /// other index changes only the text. Index 0 reads the keys "tutorial_how_to_play_01" and
        /// "tutorial_how_to_play_01_desc".
        /// </summary>
        public override void SetContents(int index)
        {
            tutorialTitle.text = TextManager.Instance.GetText("tutorial_how_to_play_0" + (index + 1));
            tutorialDesc.text = TextManager.Instance.GetText("tutorial_how_to_play_0" + (index + 1) + "_desc");

            switch (index)
            {
                case 0:
                    Image1.gameObject.SetActive(false);
                    Image2.gameObject.SetActive(true);
                    Swipe();
                    break;
                case 1:
                    Image1.gameObject.SetActive(true);
                    Image2.gameObject.SetActive(false);
                    Tap();
                    break;
            }
        }

        /// <summary>
        /// Stops the running sequence and a pending restart so that switching pages never leaves
        /// two finger animations playing at once.
        /// </summary>
        void KillTween()
        {
            StopAllCoroutines();
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
        }

        void Swipe()
        {
            KillTween();

            var renderer = fingerSwipe.GetComponent<SpriteRenderer>();
            fingerSwipe.transform.localPosition = new Vector3(0f, 0f, 0f);
            renderer.DOFade(1f, 0f);

            // In one pass the finger climbs 5.6 units. From 2.5 s it fades out over half a second.
            // At 3 s it is made opaque and put back at the origin.
            tween = DOTween.Sequence()
            .Insert(0, fingerSwipe.DOLocalMoveY(5.6f, 3f).SetEase(Ease.Linear))
            .InsertCallback(2.5f, () => renderer.DOFade(0, 0.5f))
            .InsertCallback(3f, () => renderer.DOFade(1f, 0))
            .InsertCallback(3f, () => fingerSwipe.transform.localPosition = new Vector3(0, 0, 0));
            tween.Play().OnComplete(() => StartCoroutine(WaitAndRestartSwipe()));
        }

        IEnumerator WaitAndRestartSwipe()
        {
            yield return new WaitForSeconds(0.5f);
            Swipe();
        }

        void Tap()
        {
            KillTween();

            var renderer = fingerTap.GetComponent<SpriteRenderer>();
            fingerTap.transform.localPosition = new Vector3(-3.08f, -5.74f, 0f);
            renderer.DOFade(1f, 0f);

            // The finger slides from x -3.08 to x 3.03 while fading out in the first half second.
            // The tap effect shows at 2.5 s. At 3 s the effect is hidden and the finger is made
            // opaque.
            tween = DOTween.Sequence()
            .Insert(0, fingerTap.DOLocalMoveX(3.03f, 3f).SetEase(Ease.Linear))
            .InsertCallback(0f, () => renderer.DOFade(0, 0.5f))
            .InsertCallback(2.5f, () => tapEffect.SetActive(true))
            .InsertCallback(3f, () => renderer.DOFade(1, 0f))
            .InsertCallback(3f, () => tapEffect.SetActive(false));

            tween.Play().OnComplete(() => StartCoroutine(WaitAndRestartTap()));
        }

        IEnumerator WaitAndRestartTap()
        {
            yield return new WaitForSeconds(1f);
            Tap();
        }
    }
}
