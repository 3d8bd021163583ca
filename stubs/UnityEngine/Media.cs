// Stand-in for Unity's audio and texture objects: AudioSource (no device; keeps what it plays), AudioClip,
// Texture2D (no screen: read pixels are black) and TextureFormat.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;

        /// <summary>
        /// isPlaying stays true until Stop because no clip ever ends here, while in Unity it turns
        /// false when playback finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Only records the clip in lastOneShot: volumeScale is ignored and nothing plays, while
        /// Unity's PlayOneShot sounds the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public sealed class Texture2D : Object
    {
        private int width;
        private int height;
        private byte[] imageData;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            // Reads the size from a PNG's IHDR chunk or a JPEG's start-of-frame segment.
            if (data == null || data.Length < 24)
            {
                return false;
            }
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                return Resize(data, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 8 < data.Length && data[i] == 0xFF; i += 2 + ((data[i + 2] << 8) | data[i + 3]))
            {
                if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC2)
                {
                    return Resize(data, (data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]);
                }
            }
            return false;
        }

        private bool Resize(byte[] data, int newWidth, int newHeight)
        {
            imageData = data;
            width = newWidth;
            height = newHeight;
            return true;
        }

        /// <summary>
        /// Copies nothing, unlike Unity, which reads screen pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
        }

        public void Compress(bool highQuality)
        {
        }

        public byte[] EncodeToJPG(int quality)
        {
            // A baseline greyscale JPEG of the texture's size whose 8x8 blocks are all black: each block is
            // "DC difference 0, end of block", coded with one-symbol Huffman tables (code "0" each).
            MemoryStream jpg = new MemoryStream();
            jpg.Write(new byte[] { 0xFF, 0xD8 });
            byte[] table = new byte[65];
            Array.Fill(table, (byte)1);
            table[0] = 0;
            Segment(jpg, 0xDB, table);
            Segment(jpg, 0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 1, 1, 0x11, 0 });
            byte[] oneCode = new byte[18];
            oneCode[1] = 1;
            Segment(jpg, 0xC4, oneCode);
            oneCode[0] = 0x10;
            Segment(jpg, 0xC4, oneCode);
            Segment(jpg, 0xDA, new byte[] { 1, 1, 0x00, 0, 63, 0 });
            long bits = 2L * ((width + 7) / 8) * ((height + 7) / 8);
            for (long i = 0; i < (bits + 7) / 8; i++)
            {
                int used = (int)Math.Min(8, bits - i * 8);
                jpg.WriteByte((byte)(0xFF >> used));
            }
            jpg.Write(new byte[] { 0xFF, 0xD9 });
            return jpg.ToArray();
        }

        private static void Segment(Stream s, byte marker, byte[] body)
        {
            s.Write(new byte[] { 0xFF, marker, (byte)((body.Length + 2) >> 8), (byte)(body.Length + 2) });
            s.Write(body);
        }
    }
}
