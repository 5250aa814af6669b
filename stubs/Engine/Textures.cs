// Stand-in for the Unity engine's textures (Texture, Texture2D, RenderTexture, WebCamTexture,
// WebCamDevice). There is no GPU: a texture keeps its size, settings and the bytes it was loaded from,
// reads the size from a PNG or JPEG header, encodes its pixels as a real PNG, and has a fake native id.
// Not Unity's code.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        static int nextNativeId = 1000;
        internal int texWidth, texHeight;
        internal IntPtr nativePtr;

        public Texture()
        {
            // The native pointer here is only a counter value, starting at 1000 and rising by one
            // for each texture made, whereas Unity returns a pointer to the graphics API's own
            // texture.
            nativePtr = new IntPtr(nextNativeId++);
            filterMode = FilterMode.Bilinear;
            anisoLevel = 1;
        }

        public int width { get { return texWidth; } }
        public int height { get { return texHeight; } }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }

        public IntPtr GetNativeTexturePtr() { return nativePtr; }
        public int GetNativeTextureID() { return (int)nativePtr.ToInt64(); }
    }

    public class Texture2D : Texture
    {
        internal byte[] imageData;
        Color[] pixels;
        bool mipChain;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            texWidth = width;
            texHeight = height;
            this.format = format;
            mipChain = mipmap;
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount
        {
            get
            {
                if (!mipChain) return 1;
                int n = 1;
                for (int size = Math.Max(texWidth, texHeight); size > 1; size /= 2) n++;
                return n;
            }
        }

        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipmap, bool linear, IntPtr nativeTex)
        {
            Texture2D t = new Texture2D(width, height, format, mipmap);
            t.nativePtr = nativeTex;
            return t;
        }
        public void UpdateExternalTexture(IntPtr nativeTex) { nativePtr = nativeTex; }

        /// <summary>Keeps the bytes and takes the size from a PNG or JPEG header; other data gives 8x8 and false, as Unity does.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            imageData = data;
            // Unity decodes the image into pixels, but here loading keeps only the bytes and drops
            // any pixels, so GetPixels gives an all-zero block afterwards.
            pixels = null;
            int w, h;
            bool png = ReadPngSize(data, out w, out h);
            if (png) format = TextureFormat.ARGB32;
            else if (ReadJpegSize(data, out w, out h)) format = TextureFormat.RGB24;
            else
            {
                texWidth = texHeight = 8;
                format = TextureFormat.ARGB32;
                return false;
            }
            texWidth = w;
            texHeight = h;
            return true;
        }

        static bool ReadPngSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
            w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
            h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
            return true;
        }

        static bool ReadJpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int i = 2;
            while (i + 3 < d.Length)
            {
                if (d[i] != 0xFF) return false;
                int marker = d[i + 1];
                if (marker == 0xFF) { i++; continue; }
                if (marker == 0x01 || marker >= 0xD0 && marker <= 0xD8) { i += 2; continue; }
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    if (i + 8 >= d.Length) return false;
                    h = d[i + 5] << 8 | d[i + 6];
                    w = d[i + 7] << 8 | d[i + 8];
                    return true;
                }
                i += 2 + (d[i + 2] << 8 | d[i + 3]);
            }
            return false;
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            if (pixels == null) return block;
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++)
                    block[row * blockWidth + col] = pixels[(y + row) * texWidth + x + col];
            return block;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != texWidth * texHeight)
                throw new ArgumentException("SetPixels called with invalid number of pixels in the array");
            pixels = (Color[])colors.Clone();
            imageData = null;
        }
        // Nothing is ever rendered, so what is read is blank.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // The whole texture is cleared and source, destX and destY are ignored, while Unity
            // copies only that rectangle of the active render target to that spot.
            pixels = null;
            imageData = null;
        }
        /// <summary>
        /// Apply does nothing here, because nothing is uploaded: pixels given to SetPixels are
        /// already what GetPixels and EncodeToPNG use, while in Unity they reach the GPU only
        /// through Apply.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// Compress leaves format as it is, while Unity switches the texture to a compressed
        /// format.
        /// </summary>
        public void Compress(bool highQuality) { }

        /// <summary>The PNG it was loaded from, or its pixels (blank unless set) encoded as a PNG.</summary>
        public byte[] EncodeToPNG()
        {
            int w, h;
            if (imageData != null && ReadPngSize(imageData, out w, out h)) return (byte[])imageData.Clone();
            // A texture loaded from JPEG is encoded here as blank pixels of its size, whereas
            // Unity encodes its decoded image.
            w = Math.Max(texWidth, 1);
            h = Math.Max(texHeight, 1);
            MemoryStream raw = new MemoryStream();
            for (int row = h - 1; row >= 0; row--)
            {
                raw.WriteByte(0);
                for (int col = 0; col < w; col++)
                {
                    Color c = pixels == null || col >= texWidth || row >= texHeight ? new Color(0, 0, 0, 0) : pixels[row * texWidth + col];
                    raw.WriteByte(ToByte(c.r)); raw.WriteByte(ToByte(c.g)); raw.WriteByte(ToByte(c.b)); raw.WriteByte(ToByte(c.a));
                }
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Fastest, true)) raw.WriteTo(z);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            WriteChunk(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w,
                (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 6, 0, 0, 0 });
            WriteChunk(png, "IDAT", packed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte ToByte(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f); }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            WriteInt(s, (uint)data.Length);
            s.Write(body, 0, body.Length);
            WriteInt(s, Crc(body));
        }

        static void WriteInt(Stream s, uint v)
        {
            s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
        }

        static uint Crc(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return crc ^ 0xFFFFFFFF;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            texWidth = width;
            texHeight = height;
            this.depth = depth;
            this.format = format;
        }

        public new int width { get { return texWidth; } set { texWidth = value; } }
        public new int height { get { return texHeight; } set { texHeight = value; } }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public void DiscardContents() { }
        public void Release() { }
    }

    public struct WebCamDevice
    {
        readonly string deviceName;
        readonly bool frontFacing;
        internal WebCamDevice(string name, bool isFrontFacing) { deviceName = name; frontFacing = isFrontFacing; }
        public string name { get { return deviceName; } }
        public bool isFrontFacing { get { return frontFacing; } }
    }

    /// <summary>There is one fake back-facing camera; Play and Stop only record isPlaying.</summary>
    public class WebCamTexture : Texture
    {
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            texWidth = requestedWidth;
            texHeight = requestedHeight;
        }

        public static WebCamDevice[] devices { get { return new WebCamDevice[] { new WebCamDevice("Camera 0", false) }; } }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
