// Stand-in for the game engine (our own code, written from what src/ calls): renderers, materials,
// shaders, sprites, textures, the camera, gradients and sorting layers. Nothing is drawn: renderers
// keep their settings and give bounds, materials and shader globals keep the values set on them,
// textures are blank placeholders of the asked size, and the camera maps world and screen points.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        [SerializeField] string m_SortingLayerName = "Default";
        public int sortingOrder;
        Material own;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        // The renderer's own instance: a copy of the assigned material, made on first use.
        public Material material
        {
            get { return own ?? (own = m_Material == null ? new Material((Shader)null) : new Material(m_Material)); }
            set { m_Material = value; if (!ReferenceEquals(value, own)) own = null; }
        }

        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }
        public int sortingLayerID { get { return SortingLayer.NameToID(m_SortingLayerName); } set { m_SortingLayerName = SortingLayer.IDToName(value); } }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        // The sprite's rectangle in world units around its pivot, placed by the transform.
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                Vector2 min = -sprite.pivot / sprite.pixelsPerUnit, max = (sprite.rect.size - sprite.pivot) / sprite.pixelsPerUnit;
                Bounds b = new Bounds(transform.TransformPoint(min), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(new Vector3(min.x, max.y, 0)));
                b.Encapsulate(transform.TransformPoint(new Vector3(max.x, min.y, 0)));
                b.Encapsulate(transform.TransformPoint(max));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
        // The box the mesh covers, in local units around the transform's position (set by the host).
        public Vector3 size;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Color> globalColors = new Dictionary<string, Color>();
        static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();

        public static void SetGlobalColor(string name, Color value) { globalColors[name] = value; }
        public static void SetGlobalFloat(string name, float value) { globalFloats[name] = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(Shader shader) { name = shader == null ? "" : shader.name; }
        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public enum TextureFormat { RGBA32 }
    public enum RenderTextureFormat { ARGB32 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // A blank placeholder: it has a size and no pixels.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        Sprite() { }

        // pivot is given as a fraction of the rectangle; the sprite keeps it in pixels.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit };
        }
    }

    // An orthographic camera looking along +z: orthographicSize is half the visible height in world
    // units, mapped onto Screen.width x Screen.height pixels centred on the camera's position; the z
    // of a screen point is the distance from the camera. Camera.main is the first enabled camera of an
    // active object, in the order the objects were created.
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public Color backgroundColor = Color.black;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                {
                    if (g.destroyed || !g.activeInHierarchy) continue;
                    foreach (Component c in g.components) if (c is Camera cam && !c.destroyed && cam.enabled) return cam;
                }
                return null;
            }
        }


        public void Render() { }

        float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width * 0.5f, (p.y - c.y) * PixelsPerUnit + Screen.height * 0.5f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width * 0.5f) / PixelsPerUnit, c.y + (p.y - Screen.height * 0.5f) / PixelsPerUnit, c.z + p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    // Colours blended linearly between the keys (in time order); before the first and after the last
    // key the end colours hold.
    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };

        public Color Evaluate(float t)
        {
            if (colorKeys == null || colorKeys.Length == 0) return Color.white;
            GradientColorKey[] keys = (GradientColorKey[])colorKeys.Clone();
            Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
            if (t <= keys[0].time) return keys[0].color;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return Color.Lerp(keys[i - 1].color, keys[i].color, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].color;
        }
    }

    // Ids given in the order the names are first asked for ("Default" is 0).
    public static class SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToID(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }

        internal static string IDToName(int id) { return id >= 0 && id < names.Count ? names[id] : "Default"; }
    }
}
