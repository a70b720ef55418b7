// Stand-in for Unity's rendering, sound and web types. There is no renderer and no sound device here:
// textures hold pixels (PNG through StbImageSharp/StbImageWriteSharp), AudioSource prints what plays, and
// WWW is a real HTTP GET.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    /// <summary>An RGBA image in memory.</summary>
    public class Texture2D : Texture
    {
        byte[] pixels;

        /// <summary>A blank (transparent) texture of that size.</summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        /// <summary>Replaces the texture with a PNG or JPEG image; false when the bytes are not one.</summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width;
                height = image.Height;
                pixels = image.Data;
                return true;
            }
            catch (Exception) { return false; }
        }
    }

    /// <summary>A picture cut from a texture.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial = new Material();
        /// <summary>This renderer's own copy of its material, made on first use.</summary>
        public Material material => own ??= sharedMaterial = new Material(sharedMaterial);
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    /// <summary>No sound device: playing prints the sound's name.</summary>
    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Print("Sound: " + name);
    }

    /// <summary>A camera; the main one is the active camera tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => (Camera)Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    /// <summary>A web download in the background; a coroutine that yields it waits until it is done.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        internal static int pending;
        volatile bool done;
        byte[] data;

        public WWW(string url)
        {
            Interlocked.Increment(ref pending);
            http.GetByteArrayAsync(url).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully) data = t.Result;
                else error = t.Exception?.GetBaseException().Message ?? "failed";
                Interlocked.Decrement(ref pending);
                done = true;
            });
        }

        public bool isDone => done;
        public string error { get; private set; }
        public byte[] bytes => data ?? new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
    }
}
