// Stand-in for UnityEngine textures, Sprite and Font (plain): sizes and pixels stored; LoadImage keeps the bytes and reads
// the size from a PNG or JPEG header; nothing is drawn.
using System;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14, RGBAHalf = 17, RGBAFloat = 20, DXT1 = 10, DXT5 = 12, ETC2_RGBA8 = 47, ASTC_4x4 = 48 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7, ARGBFloat = 11, R8 = 16 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public class Texture : Object
    {
        protected int w, h;
        public virtual int width { get => w; set => w = value; }
        public virtual int height { get => h; set => h = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public virtual int mipmapCount => 1;
        public Vector2 texelSize => new Vector2(w == 0 ? 0 : 1f / w, h == 0 ? 0 : 1f / h);
        public virtual bool isReadable => true;
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        byte[] encoded;
        public TextureFormat format { get; private set; }

        Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            w = width; h = height; format = textureFormat; pixels = new Color32[Math.Max(0, width * height)];
        }

        /// <summary>
        /// Each access builds a new 4x4 texture, whereas Unity hands back one built-in texture; the
        /// same holds for blackTexture below.
        /// </summary>
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4) { name = "white" }; t.Fill(Color.white); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4) { name = "black" }; t.Fill(Color.black); return t; } }
        void Fill(Color32 c) { for (int i = 0; i < pixels.Length; i++) pixels[i] = c; }

        public bool LoadImage(byte[] data) => LoadImage(data, false);
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || !ReadSize(data, out int nw, out int nh)) { w = h = 8; pixels = new Color32[64]; return false; }
            encoded = (byte[])data.Clone();
            // Only the size is read from the header and no pixels are decoded, so GetPixel returns
            // transparent black everywhere, where Unity would hold the decoded image.
            w = nw; h = nh; pixels = new Color32[w * h];
            return true;
        }
        static bool ReadSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                for (int i = 2; i + 9 < d.Length;)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + ((d[i + 2] << 8) | d[i + 3]);
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the bytes last passed to LoadImage unchanged, ignoring any SetPixel edits, or an
        /// empty array if nothing was loaded. Unity encodes the current pixels instead; the JPG
        /// methods below act the same, and the quality argument is ignored.
        /// </summary>
        public byte[] EncodeToPNG() => encoded ?? new byte[0];
        public byte[] EncodeToJPG() => encoded ?? new byte[0];
        public byte[] EncodeToJPG(int quality) => EncodeToJPG();

        /// <summary>
        /// Out-of-range coordinates are always clamped here, whereas Unity clamps or repeats
        /// depending on wrapMode. For example, in an 8x8 texture, x = 10 and y = -3 read pixel (7,
        /// 0).
        /// </summary>
        public Color GetPixel(int x, int y) => pixels.Length == 0 ? default : pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = c; }
        public Color[] GetPixels() => Array.ConvertAll(pixels, p => (Color)p);
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
        public void SetPixels(Color[] colors) { for (int i = 0; i < Math.Min(colors.Length, pixels.Length); i++) pixels[i] = colors[i]; }
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        /// <summary>
        /// Empty in this stub; Unity copies pixels from the active render target into this texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        public bool Resize(int width, int height) { w = width; h = height; pixels = new Color32[w * h]; return true; }
        public bool Reinitialize(int width, int height) => Resize(width, height);
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        bool created;
        RenderTexture() : this(256, 256, 0) { }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { w = width; h = height; this.depth = depth; this.format = format; }
        public bool Create() => created = true;
        public void Release() { created = false; }
        public bool IsCreated() => created;
        public void DiscardContents() { }
        /// <summary>
        /// Always makes a new texture with no pooling, while Unity may hand back a pooled one of
        /// matching size and format.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) { temp?.Release(); }
    }

    public enum SpriteMeshType { FullRect, Tight }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public Texture2D associatedAlphaSplitTexture => null;
        public bool packed => false;
        Vector2[][] shapes = new Vector2[0][];
        public int GetPhysicsShapeCount() => shapes.Length;
        public int GetPhysicsShapePointCount(int i) => shapes[i].Length;
        public int GetPhysicsShape(int i, System.Collections.Generic.List<Vector2> physicsShape) { physicsShape.Clear(); physicsShape.AddRange(shapes[i]); return shapes[i].Length; }
        public void OverridePhysicsShape(System.Collections.Generic.IList<Vector2[]> physicsShapes) { shapes = new Vector2[physicsShapes.Count][]; for (int i = 0; i < shapes.Length; i++) shapes[i] = (Vector2[])physicsShapes[i].Clone(); }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = "" };
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public bool dynamic => true;
        public int fontSize { get; set; } = 16;
        public int lineHeight => fontSize;
        public string[] fontNames { get; set; } = new string[0];
        public bool HasCharacter(char c) => true;
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
    }
}
