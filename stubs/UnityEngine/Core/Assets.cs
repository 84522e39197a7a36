// Stand-in for Unity's asset types: Texture/Texture2D/RenderTexture, Sprite, Material, TextAsset, Font, ScriptableObject,
// AssetBundle and U2D SpriteAtlas. Art is blank: images keep their bytes and size, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB4444 = 2
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public TextureDimension dimension { get; set; } = TextureDimension.Tex2D;
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels;
        private byte[] m_Encoded;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            format = textureFormat;
        }

        public TextureFormat format { get; }

        private Color[] Pixels => m_Pixels ?? (m_Pixels = new Color[Math.Max(0, m_Width * m_Height)]);

        public Color[] GetPixels() => (Color[])Pixels.Clone();

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Width * m_Height) throw new ArgumentException("Texture2D.SetPixels: array size does not match the texture");
            m_Pixels = (Color[])colors.Clone();
            m_Encoded = null;
        }

        /// <summary>
        /// Only the kept encoded bytes are dropped; the pixels stay as they were, unlike Unity,
        /// which copies them from the active RenderTexture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) => m_Encoded = null;

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Reads the size of a PNG or JPEG and keeps the bytes; the image is not decoded.
        public bool LoadImage(byte[] data) => LoadImage(data, false);

        /// <summary>
        /// Unity decodes the image into the texture's pixels; here GetPixels afterwards gives an
        /// array of default colors of the new size.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || !ImageSize.TryRead(data, out int w, out int h))
            {
                // Unity shows a small red "?" texture for data it can't read.
                m_Width = 8;
                m_Height = 8;
                m_Pixels = null;
                m_Encoded = null;
                return false;
            }
            m_Width = w;
            m_Height = h;
            m_Pixels = null;
            m_Encoded = (byte[])data.Clone();
            return true;
        }

        // The kept encoded bytes, or a valid blank image of the texture's size.
        public byte[] EncodeToPNG() => m_Encoded != null && ImageSize.IsPng(m_Encoded) ? (byte[])m_Encoded.Clone() : ImageSize.BlankPng(m_Width, m_Height);
        /// <summary>
        /// With no kept JPEG bytes, this returns PNG data, unlike Unity, which always encodes a
        /// JPEG from the pixels.
        /// </summary>
        public byte[] EncodeToJPG() => m_Encoded != null && ImageSize.IsJpeg(m_Encoded) ? (byte[])m_Encoded.Clone() : ImageSize.BlankPng(m_Width, m_Height);
        /// <summary>
        /// The quality is ignored here, while Unity uses it to set the compression.
        /// </summary>
        public byte[] EncodeToJPG(int quality) => EncodeToJPG();

        internal byte[] EncodedBytes => m_Encoded;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }

        public static RenderTexture active { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; }

        /// <summary>
        /// Each call makes a new texture and ignores the format, while Unity reuses released
        /// temporaries from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height, depthBuffer);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }

        public void Release() { }
        public void DiscardContents() { }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : ""
            };
        }

        // A placeholder for art that is not shipped: a blank texture of a plain size.
        internal static Sprite Blank(string name)
        {
            var tex = new Texture2D(100, 100) { name = name };
            Sprite s = Create(tex, new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? Array.Empty<byte>(); }

        public string text => DecodeText(m_Bytes);
        public byte[] bytes => (byte[])m_Bytes.Clone();

        private static string DecodeText(byte[] b)
        {
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return System.Text.Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        public override string ToString() => text;
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        // Line height in pixels of the font at its default size (the built-in Arial's).
        public int lineHeight => 16;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        // A project asset made blank: its serialized fields are wired like a prefab's (see Runtime.Wire).
        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("ScriptableObject.CreateInstance: cannot make an instance of " + type);
                return null;
            }
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            Runtime.Wire(so, type, null, 1);
            return so;
        }
    }

    public class AssetBundle : Object
    {
        private readonly List<Object> m_Assets = new List<Object>();

        // No bundles are shipped: a missing file gives null, as in Unity.
        public static AssetBundle LoadFromFile(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            // Any existing file gives an empty bundle with no assets, unlike Unity, which reads
            // the archive and gives null for a file that is not a valid bundle.
            return new AssetBundle { name = System.IO.Path.GetFileNameWithoutExtension(path) };
        }

        public Object[] LoadAllAssets() => m_Assets.ToArray();
        public T[] LoadAllAssets<T>() where T : Object => m_Assets.FindAll(a => a is T).ConvertAll(a => (T)a).ToArray();
        /// <summary>
        /// unloadAllLoadedObjects is ignored; with true, Unity also destroys the assets loaded from
        /// the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => m_Destroyed = true;
    }

    // Reads the pixel size of PNG and JPEG data.
    internal static class ImageSize
    {
        internal static bool IsPng(byte[] d) => d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47;
        internal static bool IsJpeg(byte[] d) => d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8;

        internal static bool TryRead(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (IsPng(d))
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return width > 0 && height > 0;
            }
            if (IsJpeg(d))
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return width > 0 && height > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return ~crc;
        }

        // A valid PNG of the given size, all pixels transparent black (stored, uncompressed deflate blocks).
        internal static byte[] BlankPng(int width, int height)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            int rowLen = 1 + width * 4;
            byte[] raw = new byte[rowLen * height];
            var ms = new System.IO.MemoryStream();
            void WriteBE(System.IO.Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
            void Chunk(string type, byte[] data)
            {
                WriteBE(ms, (uint)data.Length);
                byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
                ms.Write(t, 0, 4);
                ms.Write(data, 0, data.Length);
                var crcData = new byte[4 + data.Length];
                Buffer.BlockCopy(t, 0, crcData, 0, 4);
                Buffer.BlockCopy(data, 0, crcData, 4, data.Length);
                WriteBE(ms, Crc32(crcData));
            }
            ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new System.IO.MemoryStream();
            WriteBE(ihdr, (uint)width);
            WriteBE(ihdr, (uint)height);
            ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk("IHDR", ihdr.ToArray());
            var z = new System.IO.MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) zs.Write(raw, 0, raw.Length);
            Chunk("IDAT", z.ToArray());
            Chunk("IEND", Array.Empty<byte>());
            return ms.ToArray();
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum TextureDimension
    {
        Unknown = -1,
        None = 0,
        Any = 1,
        Tex2D = 2,
        Tex3D = 3,
        Cube = 4
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

        // The atlas art is not shipped: each name gives a blank sprite of that name (the same one each time).
        public Sprite GetSprite(string name)
        {
            if (name == null) return null;
            // A name the atlas does not hold still gives a sprite here, while Unity returns null;
            // Unity also returns a new clone on each call.
            if (!m_Sprites.TryGetValue(name, out Sprite s)) m_Sprites[name] = s = Sprite.Blank(name);
            return s;
        }

    }
}
