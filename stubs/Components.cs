// Stand-in for the game engine's built-in components (UnityEngine): Camera, Collider, Physics
// rays, Rigidbody, NavMeshAgent, Animator, Animation and AudioSource. Each does the plainest form
// of its work: colliders are spheres, the agent walks straight, the animation components keep the
// state the scripts set, and the audio source keeps what it was asked to play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float HalfFieldOfView = 30, NearClipPlane = 0.3f;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main => Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        Vector3 Direction(Vector3 screen)
        {
            float tan = (float)Math.Tan(HalfFieldOfView * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((2 * screen.x / Screen.width - 1) * tan * aspect, (2 * screen.y / Screen.height - 1) * tan, 1);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * Direction(position));

        /// <summary>The point at depth position.z in front of the camera, no nearer than its near plane.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + transform.rotation * (Direction(position) * Mathf.Max(position.z, NearClipPlane));
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Transform transform => collider.transform;
    }

    /// <summary>A sphere at its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        /// <summary>The nearest sphere the ray enters within maxDistance; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = float.PositiveInfinity;
            foreach (Collider c in Host.Colliders())
            {
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - c.radius * c.radius);
                if (disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t > maxDistance || t >= nearest) continue;
                nearest = t;
                Vector3 p = origin + d * t;
                hitInfo = new RaycastHit { collider = c, point = p, normal = (p - c.transform.position).normalized };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Holds its velocities; nothing integrates them.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
    }

    /// <summary>While enabled, walks its object straight to the destination at speed units a second.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        void Update()
        {
            if (destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    /// <summary>Keeps the parameters set on it; a trigger reads back as a true bool.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1;
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0;
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name { get; internal set; }
        public float speed { get; set; } = 1;
    }

    /// <summary>One state per clip name, made on first use; Play and CrossFade make a clip the one playing.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation) { playing = this[animation].name; return true; }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object { }

    /// <summary>Keeps what it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> PlayedOneShots = new List<AudioClip>();
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { PlayedOneShots.Add(clip); }
        /// <summary>Plays the clip from an object of its own at that point, so the sound outlives the caller.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var player = new GameObject("One shot audio");
            player.transform.position = position;
            player.AddComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
