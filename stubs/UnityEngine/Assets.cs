// Part of the engine stand-in: stands in for Unity's assets (textures, sprites, materials, text
// assets, audio clips), asset bundles and the Resources folder. Art is missing: images keep their
// size and blank pixels.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public class Texture : Object
    {
        public virtual int width
        {
            // A Texture that is not a Texture2D reports 0 here, while in Unity width and height
            // give the texture's real size in pixels.
            get { return 0; }
        }

        public virtual int height
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// Holds real pixels, rows from bottom to top; new and loaded textures start white.
    /// </summary>
    public class Texture2D : Texture
    {
        int _width;
        int _height;
        Color[] _pixels;

        public Texture2D(int width, int height)
        {
            Resize(width, height);
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
        }

        void Resize(int width, int height)
        {
            _width = width;
            _height = height;
            _pixels = new Color[width * height];
            for (int i = 0; i < _pixels.Length; i++)
            {
                _pixels[i] = Color.white;
            }
        }

        public override int width
        {
            get { return _width; }
        }

        public override int height
        {
            get { return _height; }
        }

        /// <summary>
        /// Coordinates outside the texture are clamped to its edge.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (_pixels.Length == 0)
            {
                return Color.clear;
            }
            // Out-of-range coordinates are always clamped here, whereas Unity clamps or repeats
            // them according to the texture's wrap mode, which this stub lacks.
            x = Mathf.Clamp(x, 0, _width - 1);
            y = Mathf.Clamp(y, 0, _height - 1);
            return _pixels[y * _width + x];
        }

        public Color[] GetPixels()
        {
            return (Color[])_pixels.Clone();
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < _width && y >= 0 && y < _height)
            {
                _pixels[y * _width + x] = color;
            }
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != _pixels.Length)
            {
                throw new ArgumentException("SetPixels called with invalid number of pixels in the array");
            }
            Array.Copy(colors, _pixels, colors.Length);
        }

        /// <summary>
        /// Does nothing in this stub because the pixels live only in the array; Unity uploads the
        /// changed pixels to the GPU here.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// Takes the size from a PNG header; the pixels become blank.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Only a PNG header's size is read and every pixel is reset to white, whereas Unity
            // decodes the PNG or JPG data into the pixels.
            int w, h;
            if (!Png.ReadSize(data, out w, out h))
            {
                return false;
            }
            Resize(w, h);
            return true;
        }
    }

    internal static class Png
    {
        public static bool ReadSize(byte[] data, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        Texture2D _texture;
        Rect _rect;
        Vector2 _pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite._texture = texture;
            sprite._rect = rect;
            sprite._pivot = pivot;
            return sprite;
        }

        public Texture2D texture
        {
            get { return _texture; }
        }

        public Rect rect
        {
            get { return _rect; }
        }
    }

    public class Material : Object
    {
        Texture _mainTexture;

        internal Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            _mainTexture = source._mainTexture;
        }

        public Texture mainTexture
        {
            get { return _mainTexture; }
            set { _mainTexture = value; }
        }
    }

    public class TextAsset : Object
    {
        byte[] _bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            _bytes = bytes;
        }

        public string text
        {
            get { return WWW.Decode(_bytes); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AssetBundle : Object
    {
        internal AssetBundle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The prefab registered under name when a GameObject is asked, else a blank placeholder
        /// of the asked type named name.
        /// </summary>
        public Object Load(string name, Type type)
        {
            // Unity returns null for a name the bundle does not hold, but for the handled types
            // this stub builds a blank placeholder instead.
            if (type == typeof(GameObject))
            {
                GameObject prefab = Host.GetPrefab(name);
                if (prefab != null)
                {
                    return prefab;
                }
                Lifecycle.BuildingPrefab++;
                try
                {
                    return new GameObject(name);
                }
                finally
                {
                    Lifecycle.BuildingPrefab--;
                }
            }
            Object asset = null;
            if (type == typeof(Sprite))
            {
                Texture2D texture = new Texture2D(4, 4);
                texture.name = name;
                asset = Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                asset = new Texture2D(4, 4);
            }
            else if (type == typeof(AudioClip))
            {
                asset = new AudioClip(name);
            }
            else if (type == typeof(TextAsset))
            {
                asset = new TextAsset(name, new byte[0]);
            }
            if (asset != null)
            {
                asset.name = name;
            }
            return asset;
        }

        /// <summary>
        /// Does nothing in this stub; Unity frees the bundle and, when the argument is true, the
        /// objects loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    /// <summary>
    /// A registered prefab of that exact path, else a file under Resources/ next to the program.
    /// </summary>
    public static class Resources
    {
        static Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                GameObject prefab = Host.GetPrefab(path);
                if (prefab != null)
                {
                    return prefab;
                }
            }
            // Unlike Unity, which loads assets built from Resources folders, this reads loose
            // files from disk and knows only text and PNG files, so other kinds give null.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string extension in new string[] { ".json", ".txt", ".bytes" })
                {
                    if (File.Exists(file + extension))
                    {
                        return Cached(path + extension, () => new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file + extension)));
                    }
                }
            }
            if (File.Exists(file + ".png"))
            {
                if (type == typeof(Sprite))
                {
                    return Cached(path + ".png:sprite", () =>
                    {
                        Texture2D texture = (Texture2D)Load(path, typeof(Texture2D));
                        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                        sprite.name = texture.name;
                        return sprite;
                    });
                }
                if (type.IsAssignableFrom(typeof(Texture2D)))
                {
                    return Cached(path + ".png", () =>
                    {
                        Texture2D texture = new Texture2D(0, 0);
                        texture.LoadImage(File.ReadAllBytes(file + ".png"));
                        texture.name = Path.GetFileName(path);
                        return texture;
                    });
                }
            }
            return null;
        }

        static Object Cached(string key, Func<Object> load)
        {
            Object asset;
            if (!_loaded.TryGetValue(key, out asset))
            {
                asset = load();
                _loaded[key] = asset;
            }
            return asset;
        }

        internal static void Clear()
        {
            _loaded.Clear();
        }
    }
}
