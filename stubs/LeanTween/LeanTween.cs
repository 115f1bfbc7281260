// Stand-in for LeanTween: a working replacement for the calls the game makes, handed on to the
// DOTween stand-in's engine (no engine of its own). Tweens are linear unless setEase says otherwise.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { easeOutSine }

public class LTDescr
{
    readonly Tweener tween;

    internal LTDescr(Tweener tween) => this.tween = tween.SetEase(Ease.Linear);

    public LTDescr setEase(LeanTweenType easeType)
    {
        tween.SetEase(Ease.OutSine);
        return this;
    }

    // There and back forever.
    public LTDescr setLoopPingPong()
    {
        tween.SetLoops(-1, LoopType.Yoyo);
        return this;
    }

    // There and back `loops` times, ending where it began.
    public LTDescr setLoopPingPong(int loops)
    {
        tween.SetLoops(loops > 0 ? loops * 2 : -1, LoopType.Yoyo);
        return this;
    }
}

public static class LeanTween
{
    // Fades the UI graphics (Image, Text, TMP text) on the RectTransform's object.
    public static LTDescr alpha(RectTransform rectTrans, float to, float time)
    {
        Graphic[] graphics = rectTrans.GetComponents<Graphic>();
        return new LTDescr(DOTween.To(() => graphics.Length > 0 ? graphics[0].color.a : 1f, a =>
        {
            foreach (Graphic g in graphics)
            {
                Color c = g.color;
                c.a = a;
                g.color = c;
            }
        }, to, time).SetTarget(rectTrans));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) =>
        new LTDescr(gameObject.transform.DOLocalMove(to, time));
}
