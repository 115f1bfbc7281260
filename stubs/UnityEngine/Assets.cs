// Stand-in for Unity's asset types. Art and sound are blank placeholders: they keep a name and
// the few values the scripts read, and draw or play nothing.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class RenderTexture : Texture { }

    public class Sprite : Object { }

    public class Shader : Object { }

    // Its color is kept (faded by tweens); the shader properties set on it draw nothing.
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Material(Shader shader) { }
        public Material() { }
        public void SetFloat(string name, float value) { }
        public void SetColor(string name, Color value) { }
        public void SetTexture(string name, Texture value) { }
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

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class RuntimeAnimatorController : Object { }
}
