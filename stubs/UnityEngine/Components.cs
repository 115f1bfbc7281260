// Stand-in for Unity's built-in components. Rendering, animation, particles, audio and physics
// keep their state (an Animator its parameters, an AudioSource its clip, volume and playing
// flag) and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetTrigger(string name) => parameters[name] = true;

        // A copy keeps its own parameters, as each instance in Unity does.
        internal override void ResetForCopy(GameObject owner)
        {
            base.ResetForCopy(owner);
            parameters = new Dictionary<string, object>(parameters);
        }
    }

    public class Animation : Behaviour
    {
        public bool Play() => true;
    }

    public class ParticleSystem : Component
    {
        public float time { get; set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) => time = 0;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        int plays;
        // A blank clip has no length: one that does not loop ends at the player loop's next pass over
        // the due calls (in this frame when played before them, in Update).
        public void Play()
        {
            isPlaying = true;
            int play = ++plays;
            if (!loop) Engine.Schedule(0f, true, () => { if (play == plays) isPlaying = false; });
        }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; } = 9f / 16f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class Rigidbody2D : Component
    {
        public void MovePosition(Vector2 p) => transform.position = p;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
