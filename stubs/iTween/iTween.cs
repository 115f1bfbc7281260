// Stand-in for iTween: a working replacement for the calls the game makes, handed on to the
// DOTween stand-in's engine (no engine of its own). Each iTween tween targets the GameObject and
// has its kind ("MoveTo", ...) as id; a new one of a kind replaces the running one on the object.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public static class iTween
{
    public enum EaseType { easeInOutSine }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    static float Get(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    static bool Is(Tween t, GameObject target, string kind) =>
        ReferenceEquals(t.target, target) && t.id is string id && (kind == null || string.Equals(id, kind, StringComparison.OrdinalIgnoreCase));

    static void Start(GameObject target, string kind, Hashtable args, Tween tween)
    {
        if (kind != "Stab")
            foreach (Tween old in DOTween.Find(t => t != tween && Is(t, target, kind))) old.Kill();
        tween.SetTarget(target).SetId(kind).SetDelay(Get(args, "delay", 0f));
    }

    // Moves the world position; a Vector2 keeps the current z. Eases out (exponential) by default.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        object position = args["position"];
        Vector3 end = position is Vector2 v ? new Vector3(v.x, v.y, tr.position.z) : (Vector3)position;
        Tweener tween = tr.DOMove(end, Get(args, "time", 1f));
        tween.ease = args["easetype"] is EaseType.easeInOutSine ? Eases.InOutSine : Eases.OutExpo;
        Start(target, "MoveTo", args, tween);
    }

    // Shakes by up to "x", "y", "z" on each axis, dying down, and ends where it began.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        var amount = new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f));
        Start(target, "ShakePosition", args, ShortcutExtensions.Shake(target.transform, Get(args, "time", 1f), amount, 30, true));
    }

    // Plays "audioclip" on the object's AudioSource (added if missing) after "delay".
    public static void Stab(GameObject target, Hashtable args)
    {
        var clip = args["audioclip"] as AudioClip;
        float volume = Get(args, "volume", 1f);
        Start(target, "Stab", args, DOVirtual.DelayedCall(0f, () =>
        {
            AudioSource source = target.GetComponent<AudioSource>();
            if (source == null) source = target.AddComponent<AudioSource>();
            source.volume = volume;
            source.PlayOneShot(clip);
        }, false));
    }

    public static int Count(GameObject target, string type) =>
        target == null ? 0 : DOTween.Find(t => Is(t, target, type)).Count;

    public static void Resume(GameObject target)
    {
        if (target == null) return;
        foreach (Tween t in DOTween.Find(t => Is(t, target, null))) t.Play();
    }
}
