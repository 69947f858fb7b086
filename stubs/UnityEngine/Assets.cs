// Stand-in for the Unity engine: asset types (sprites, textures, materials, shaders, fonts, text and audio assets).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3 }
    public enum RenderTextureFormat { ARGB1555 = 6 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class ScriptableObject : Object { }

    public class Texture : Object
    {
        internal int width { get; set; }
        internal int height { get; set; }
    }

    public class Texture2D : Texture
    {
        readonly Dictionary<(int, int), Color> pixels = new Dictionary<(int, int), Color>();
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public void SetPixel(int x, int y, Color color) => pixels[(x, y)] = color;
        /// <summary>
        /// Apply does nothing here, where Unity uploads the pixels set so far to the GPU.
        /// </summary>
        public void Apply() { }
        public static Texture2D blackTexture
        {
            get { var t = new Texture2D(4, 4) { name = "blackTexture" }; for (int i = 0; i < 16; i++) t.SetPixel(i % 4, i / 4, Color.black); return t; }
        }
        // The format, mipmaps and colour space keep no state here: nothing is drawn.
        public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height) { }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        /// <summary>
        /// Each call makes a new texture and ignores depth and format, where Unity may hand back a
        /// pooled one.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer);
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; } = new Rect(0, 0, 100, 100);
    }

    /// <summary>
    /// Find never gives null here, unlike Unity, which gives null for a shader name it cannot find.
    /// </summary>
    public class Shader : Object
    {
        // No shader is compiled: a blank shader carrying the asked name.
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        internal Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; name = source.name; foreach (var kv in source.vectors) vectors[kv.Key] = kv.Value; }
        internal Shader shader { get; set; }
        public int renderQueue { get; set; } = 3000;
        public void SetVector(string propertyName, Vector4 vector) => vectors[propertyName] = vector;
    }

    public class Font : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }
}
