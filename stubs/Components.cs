// Stand-in for Unity's built-in components, assets and services (physics, rendering, audio,
// animation, navigation, PlayerPrefs, Resources, Debug, yield instructions, attributes): not Unity
// itself, only what the game's scripts call. Nothing is drawn or heard; each keeps its state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the life of the process, unlike Unity, which saves preferences
        /// to disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out var v) && v is float f ? f : 0; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        // Resources/<path>.txt beside the program is a TextAsset; any other asset is a blank
        // placeholder template named after it.
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            // Unity returns null for a path with no asset; this stub returns an inactive object
            // instead.
            var placeholder = new GameObject(Path.GetFileName(path));
            placeholder.SetActive(false);
            return placeholder;
        }
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        // A unit mass, pushed for one physics step.
        public void AddForce(Vector3 force) { velocity = velocity + force * Engine.frameTime; }
        public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * Engine.frameTime; }

        // One physics step: the body moves by its velocities; there is no ground, so no gravity.
        internal void Move()
        {
            if (isKinematic) return;
            transform.position = transform.position + velocity * Time.deltaTime;
            transform.rotation = Quaternion.Euler(angularVelocity * (Time.deltaTime * 180f / Mathf.PI)) * transform.rotation;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1f / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        // Colliders are tested as spheres; one that holds the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var c in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled))
            {
                var to = c.transform.position - ray.origin;
                float along = Vector3.Dot(to, ray.direction), miss = Vector3.Dot(to, to) - along * along;
                if (to.magnitude <= c.radius || along < 0 || miss > c.radius * c.radius) continue;
                float distance = along - MathF.Sqrt(c.radius * c.radius - miss);
                if (distance < hit.distance) hit = new RaycastHit { collider = c, distance = distance };
            }
            return hit.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool isVisible = true;
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Tree : Component
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity's Camera.main takes only an enabled camera; this stub does not check whether the
        /// Camera is enabled.
        /// </summary>
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// isPlaying never turns false again here, unlike Unity, where it clears once the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void Play(string stateName) { state = stateName; }
    }

    public class Animation : Behaviour
    {
    }

    // Walks straight to its destination: the stand-in has no navigation mesh to path over.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isOnNavMesh = true;
        bool stopped, hasPath;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        void Update()
        {
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (stopped || !hasPath || way.magnitude == 0) return;
            transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
        }
    }
}
