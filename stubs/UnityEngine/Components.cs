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
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public void Play(string stateName) => parameters["@state"] = stateName;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string name) => Play();
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { isPlaying = true; time = 0; }
        public void Stop() => isPlaying = false;
        public void Stop(bool withChildren) => Stop();
        public void Clear() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public int priority { get; set; } = 128;
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        int plays;
        // A clip that does not loop ends after its length (a blank clip's is 0: on the next frame).
        public void Play()
        {
            isPlaying = true; time = 0;
            int play = ++plays;
            if (!loop) Engine.Schedule(clip ? clip.length : 0f, true, () => { if (play == plays) isPlaying = false; });
        }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
        public float aspect { get; set; } = 9f / 16f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get; set; }
        public void MovePosition(Vector2 p) { position = p; transform.position = p; }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }
}
