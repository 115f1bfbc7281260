/*
 * Bobs the object 0.2 units up and down on local Y without end, pausing while disabled and killing
 * the tween on destroy.
 */
using DG.Tweening;
using UnityEngine;

namespace Mirror {
public class MoveYLoop : MonoBehaviour
{
    private Tweener tween;

    void Awake()
    {
        tween = transform.DOLocalMoveY(transform.localPosition.y + 0.2f, 2f).SetLoops(-1, LoopType.Yoyo);
    }

    void OnEnable()
    {
        tween.Play();
    }

    void OnDisable()
    {
        tween.Pause();
    }    

    void OnDestroy()
    {
        tween.Kill();
    }
}
}
