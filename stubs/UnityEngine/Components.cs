// Stand-in for the Unity engine API's built-in components and assets (Camera, AudioSource, Animator,
// renderers, textures, 2D physics). Nothing is drawn or played: they keep the sizes, flags and values
// that the scripts set and read; Rigidbody2D moves its body, Physics2D.Raycast is a point test.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public RenderTexture targetTexture { get; set; }

        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        /// <summary>Orthographic: the screen centre is the camera's position, half the height is orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // This mapping is used even when orthographic is false; Unity projects perspective
            // cameras through the view frustum instead.
            float halfH = orthographicSize, halfW = orthographicSize * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfW, c.y + (p.y / Screen.height * 2f - 1f) * halfH, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float halfH = orthographicSize, halfW = orthographicSize * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / halfW + 1f) / 2f * Screen.width, ((p.y - c.y) / halfH + 1f) / 2f * Screen.height, p.z - c.z);
        }

        /// <summary>
        /// Empty: Unity draws the camera's view into targetTexture here, while this stub draws
        /// nothing.
        /// </summary>
        public void Render() { }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop; in Unity it turns false once a non-looping clip
        /// finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { triggers.Add(name); }

        /// <summary>Stand-in read-back: whether the trigger was set.</summary>
        public bool GetTrigger(string name) { return triggers.Contains(name); }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public int clearCount { get; private set; }

        /// <summary>
        /// Only counts the calls; Unity's Clear removes the trail's points.
        /// </summary>
        public void Clear() { clearCount++; }
    }

    public class ParticleSystem : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public bool pixelsRead { get; private set; }

        public Texture2D(int width, int height, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Reads from RenderTexture.active; the stand-in keeps no pixels, only that they were read.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            pixelsRead = RenderTexture.active != null;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>Degrees per second about z.</summary>
        public float angularVelocity { get; set; }

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            // Inertia is taken as one, whereas Unity divides the torque by the body's inertia.
            angularVelocity += torque * Mathf.Rad2Deg * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }

        internal void Step(float dt)
        {
            // Only velocity moves the body here; a default Unity body also falls under gravity.
            transform.position += (Vector3)(velocity * dt);
            Vector3 e = transform.eulerAngles;
            transform.eulerAngles = new Vector3(e.x, e.y, e.z + angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }

        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 s = transform.lossyScale;
            Vector2 c = (Vector2)transform.position + offset;
            // Rotation is ignored, so a turned box tests as if upright; Unity's OverlapPoint
            // follows the collider's rotation.
            return Mathf.Abs(point.x - c.x) <= size.x * Mathf.Abs(s.x) / 2f && Mathf.Abs(point.y - c.y) <= size.y * Mathf.Abs(s.y) / 2f;
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>A point test: the first active, enabled collider that contains origin (the direction is not followed).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            Collider2D hit = EngineHost.Objects.Where(g => g.IsLive).SelectMany(g => g.GetComponents<Collider2D>())
                .FirstOrDefault(c => c.enabled && c.OverlapPoint(origin));
            return new RaycastHit2D { collider = hit };
        }
    }
}
