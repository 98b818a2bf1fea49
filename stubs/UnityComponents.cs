// Stand-in for Unity's built-in components and services that the game's scripts use: Camera and
// Physics (orthographic, one screen pixel = one world unit, rays along +z), colliders, the old
// NavMeshAgent, Animator, renderers and textures, ParticleSystem, Resources, PlayerPrefs (a file)
// and the Android Java classes (no Java VM here: constructing one throws).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            // Uses the screen point as world x and y at the camera's z, ignoring the camera's own
            // x, y, rotation and projection, unlike Unity, which projects the point through the
            // camera.
            return new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled sphere or capsule collider on an active object, triggers too.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default(RaycastHit);
            float best = maxDistance;
            // Every collider is tested as a sphere of its radius about its transform's position,
            // so a capsule's height and a collider's center offset play no part, unlike Unity.
            foreach (Collider c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
            {
                if (!c.enabled) continue;
                Vector3 oc = c.transform.position - ray.origin;
                float t = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
                float d2 = oc.magnitude * oc.magnitude - t * t;
                if (d2 > c.radius * c.radius) continue;
                // A ray that starts inside a sphere hits it at distance 0, whereas Unity does not
                // report a collider that contains the ray's origin.
                float enter = Math.Max(0, t - (float)Math.Sqrt(c.radius * c.radius - d2));
                if (t + c.radius < 0 || enter > best) continue;
                best = enter;
                hit = new RaycastHit { collider = c, distance = enter };
            }
            return hit.collider != null;
        }
        public static bool Raycast(Ray ray, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, maxDistance);
        }
    }

    /// <summary>While resumed and enabled it moves its transform straight to the destination at speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120;
        public bool isStopped;
        public Vector3 destination;
        public void Resume() { isStopped = false; }
        public void Stop() { isStopped = true; }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

        void Awake() { destination = transform.position; }
        void Update()
        {
            if (isStopped) return;
            // Moves in a straight line at constant speed, with no nav mesh, turning or
            // acceleration, unlike Unity's agent, which follows a path.
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the parameters it is given, for reading; plays nothing.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The last trigger set.</summary>
        public string trigger = string.Empty;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { trigger = name; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object { }
    public class Material : Object { public Texture mainTexture; }
    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        /// <summary>
        /// Returns the shared first material, whereas Unity's Renderer.material gives the renderer
        /// its own copy.
        /// </summary>
        public Material material { get { return materials[0]; } }
    }
    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>TextAssets from the Resources folder beside the program; null for anything else.</summary>
    public static class Resources
    {
        public static Object Load(string name) { return Load(name, typeof(TextAsset)); }
        public static Object Load(string name, Type type)
        {
            if (type != typeof(TextAsset)) return null;
            foreach (string ext in new[] { ".csv", ".txt" })
            {
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", name + ext);
                if (File.Exists(path)) return new TextAsset { name = name, text = File.ReadAllText(path) };
            }
            return null;
        }
    }

    /// <summary>Kept in the file that PLAYERPREFS_FILE names (default playerprefs.json here), so saves last.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; }
        }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return values;
            }
        }
        /// <summary>The host: read the file again (a new PLAYERPREFS_FILE, say).</summary>
        public static void Reload() { values = null; }
        /// <summary>
        /// Writes the whole file on every set, where Unity writes prefs on Save or on quit.
        /// </summary>
        static void Set(string key, string v) { Values[key] = v; File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        public static int GetInt(string key, int def = 0) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v) : def; }
        public static float GetFloat(string key, float def = 0)
        {
            string v; return Values.TryGetValue(key, out v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : def;
        }
        public static string GetString(string key, string def = "") { string v; return Values.TryGetValue(key, out v) ? v : def; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("no Java VM: " + className); }
        public T CallStatic<T>(string method, params object[] args) { throw new Exception("no Java VM"); }
        public T GetStatic<T>(string field) { throw new Exception("no Java VM"); }
        public void Call(string method, params object[] args) { throw new Exception("no Java VM"); }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
