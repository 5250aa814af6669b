// Stand-in for the Unity engine's rendering objects and components: Shader, Material, Mesh, Font,
// RenderSettings, Graphics, Renderer (MeshRenderer, SpriteRenderer), MeshFilter, Projector, Camera and
// Screen. Nothing is drawn: they hold what is set on them, and Camera does simple projection math.
// Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        /// <summary>Any name is found; the same name gives the same Shader.</summary>
        public static Shader Find(string name)
        {
            Shader s;
            // Unity's Shader.Find returns null for a shader name it does not know, but here an
            // unknown name creates and caches a new Shader, so a lookup never fails.
            if (!found.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                found[name] = s;
            }
            return s;
        }
        /// <summary>
        /// This is always true here, unlike Unity, where the value depends on whether the shader
        /// can run on the current graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
            this.shader = shader;
            colors["_Color"] = Color.white;
        }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
    }

    /// <summary>A quad's uv unless set.</summary>
    public sealed class Mesh : Object
    {
        /// <summary>
        /// A new Mesh in Unity starts with no uv. This stub starts with the four corners of a unit
        /// quad.
        /// </summary>
        Vector2[] uvs = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
        public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
        internal Mesh Copy() { Mesh m = new Mesh(); m.uvs = uvs; m.name = name; return m; }
    }

    public sealed class Font : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
        static RenderSettings() { Engine.Resetting += () => skybox = null; }
    }

    public static class Graphics
    {
        /// <summary>
        /// The body is empty, so nothing is copied into dest, unlike Unity, which draws source into
        /// the render texture.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    // Renderer and Collider have their own enabled flag: they are not Behaviours.
    public class Renderer : Component
    {
        [SerializeField] bool rendererEnabled = true;
        [SerializeField] Material shared;
        bool instanced;

        public bool enabled { get { return rendererEnabled; } set { rendererEnabled = value; } }
        public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
        /// <summary>This renderer's own copy of the shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    shared = shared == null ? new Material(Shader.Find("Standard")) : new Material(shared);
                    instanced = true;
                }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
        /// <summary>A unit mesh at the transform, scaled by it.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh shared;
        bool instanced;

        public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }
        public Mesh mesh
        {
            get
            {
                if (!instanced)
                {
                    shared = shared == null ? new Mesh() : shared.Copy();
                    instanced = true;
                }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class Projector : Behaviour { }

    public class Camera : Behaviour
    {
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera tagged MainCamera, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (!c.enabled) continue;
                    if (c.CompareTag("MainCamera")) return c;
                    if (first == null) first = c;
                }
                // Unity gives null when no enabled camera is tagged MainCamera. This stub falls
                // back to the first enabled camera it finds.
                return first;
            }
        }

        /// <summary>
        /// The body is empty, so no image is drawn, unlike Unity, which renders the camera's view.
        /// </summary>
        public void Render() { }

        // The camera-space point at the given depth (z) under a screen pixel.
        Vector3 ViewPoint(Vector3 screen, float depth)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
            return new Vector3(nx * tan * aspect * depth, ny * tan * depth, depth);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.rotation * ViewPoint(position, 1f));
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ViewPoint(position, position.z);
        }
    }

    public static class Screen
    {
        static int screenWidth = 1920, screenHeight = 1080;
        public static int width { get { return screenWidth; } }
        public static int height { get { return screenHeight; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static void SetResolution(int width, int height, bool fullscreen) { screenWidth = width; screenHeight = height; }
    }
}
