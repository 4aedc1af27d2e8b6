// Stand-in for Unity's assets and components: Camera, textures, Material, renderers, Animation
// (each clip lasts one second here) and AudioSource. What a player would see or hear is printed.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public Rect pixelRect;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public enum RenderTextureFormat
    {
        ARGB32
    }

    public class RenderTexture : Texture
    {
        public int width;
        public int height;
        public int depth;
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;

        /// <summary>
        /// Ignores propertyName and always overwrites color, unlike Unity, which sets only the
        /// named shader property.
        /// </summary>
        public void SetColor(string propertyName, Color value)
        {
            color = value;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material { name = "Default-Material" };
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Animation : Behaviour
    {
        private float playedAt = float.MinValue;

        public bool isPlaying
        {
            get { return Time.time < playedAt + 1; }
        }

        /// <summary>
        /// Accepts any clip name, unlike Unity, whose Play returns false and plays nothing for a
        /// missing clip.
        /// </summary>
        public void Play(string clip)
        {
            playedAt = Time.time;
            Console.WriteLine("animation " + gameObject.name + " " + clip);
        }

        public void Stop()
        {
            playedAt = float.MinValue;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }
}
