// Stand-in for Unity's asset types. Art and sound are blank placeholders: they keep a name and
// the few values the scripts read, and draw or play nothing.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; } = new Texture2D();
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; }
        public Material() { }
        readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetColor(string name, Color value) => values[name] = value;
        public void SetTexture(string name, Texture value) => values[name] = value;
    }

    // Nothing is drawn, so a screenshot is a blank texture.
    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D();
    }

    // Draws nothing.
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class TextAsset : Object
    {
        public TextAsset() { text = ""; }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class RuntimeAnimatorController : Object { }
}
