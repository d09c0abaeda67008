// Stand-in for the Unity engine, written for this project (it is not Unity's code): the built-in
// components that the game's scripts use. Nothing is drawn or heard: renderers keep their values,
// and an AudioSource prints a line for each clip it starts or stops.
using System;

namespace UnityEngine
{
    /// <summary>A portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 10;

        public static Camera main => Object.FindObjectOfType<Camera>();

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>Maps screen pixels to world units; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / HalfWidth + 1) * Screen.width / 2, ((w.y - c.y) / orthographicSize + 1) * Screen.height / 2, w.z - c.z);
        }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The size from a PNG header; other data gives the engine's 8x8 error texture.</summary>
        internal static Texture2D Load(byte[] data)
        {
            bool png = data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            return png ? new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) : new Texture2D(8, 8);
        }

        static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
    }

    /// <summary>Sizes in world units at 100 pixels a unit.</summary>
    public class Sprite : Object
    {
        internal Vector2 size;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { name = texture.name, size = new Vector2(rect.width / 100, rect.height / 100) };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        public Bounds bounds => new Bounds { size = sprite == null ? default : Vector3.Scale(sprite.size, transform.lossyScale) };
    }

    public class MeshRenderer : Renderer { }

    public enum TextAlignment { Left, Center, Right }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
        public TextAlignment alignment;
        public TextAnchor anchor;
    }

    /// <summary>Plays nothing: it keeps the state last asked for.</summary>
    public class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName) => state = stateName;
    }

    /// <summary>A box around the object's world position: one unit square, scaled, unless size is set.</summary>
    public class Collider2D : Behaviour
    {
        internal Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = transform.lossyScale, sb = other.transform.lossyScale;
            return Math.Abs(a.x - b.x) < (Math.Abs(size.x * sa.x) + Math.Abs(other.size.x * sb.x)) / 2
                && Math.Abs(a.y - b.y) < (Math.Abs(size.y * sa.y) + Math.Abs(other.size.y * sb.y)) / 2;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Console.WriteLine("[audio] play " + clip.name + (loop ? " (loop)" : ""));

        public void Stop() => Console.WriteLine("[audio] stop " + clip?.name);
    }
}
