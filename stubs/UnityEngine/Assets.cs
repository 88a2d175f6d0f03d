/*
 * Stand-in for Unity's assets: Resources.Load from the Resources folder beside the program, by
 * file type (png to Texture2D, wav to AudioClip, bytes and txt to TextAsset), textures that read a
 * PNG's size, materials and mesh renderers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            Object asset;
            if (Loaded.TryGetValue(path, out asset)) return asset;
            var full = Path.Combine(Root, path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            // The first file named as the asset plus any extension matches. Only png, wav, bytes
            // and txt load here, where Unity also loads other types such as jpg.
            var file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault();
            if (file == null) return null;
            var bytes = File.ReadAllBytes(file);
            switch (Path.GetExtension(file))
            {
                case ".png":
                    var texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
                    texture.LoadImage(bytes);
                    asset = texture;
                    break;
                case ".wav":
                    asset = new AudioClip(WavLength(bytes));
                    break;
                case ".bytes":
                case ".txt":
                    asset = new TextAsset(bytes);
                    break;
                default:
                    return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            Loaded[path] = asset;
            return asset;
        }

        /// <summary>
        /// Here this empties the cache so later loads read the files again; Unity's version returns
        /// an AsyncOperation and frees only unused assets.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
            Loaded.Clear();
        }

        /// <summary>
        /// Seconds of sound in a PCM wav: the data chunk's size over the bytes per second.
        /// </summary>
        private static float WavLength(byte[] wav)
        {
            var bytesPerSecond = BitConverter.ToInt32(wav, 28);
            for (var i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
            {
                if (Encoding.ASCII.GetString(wav, i, 4) == "data")
                {
                    return (float)BitConverter.ToInt32(wav, i + 4) / bytesPerSecond;
                }
            }
            return 0;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Takes the size from the PNG header; returns false for data that is not a PNG.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Unity's LoadImage also accepts JPG and decodes the pixels; this reads only a PNG's
            // size.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            _textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return _textures.TryGetValue(propertyName, out texture) ? texture : null;
        }
    }

    public class MeshRenderer : Component
    {
        private Material _material;

        public Material material
        {
            get { return _material ?? (_material = new Material()); }
        }
    }
}
