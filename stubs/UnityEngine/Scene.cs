// Stand-in for Unity's drawing, animation, camera and physics components (UnityEngine). Nothing is
// drawn: each keeps the state the scripts set and read; clips loop and raise their events, bodies
// fall, rays hit box colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [NonSerialized] Material instance;
        public Material material => instance ?? (instance = new Material());
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal string state = "";
        /// <summary>
        /// Any name is stored and read back; Unity warns for a parameter the controller lacks, and
        /// GetBool then gives false.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void Play(string stateName) => state = stateName;
    }

    public class AnimationEvent
    {
        public string functionName;
        public string stringParameter;
        public float time;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        readonly List<AnimationEvent> added = new List<AnimationEvent>();
        public AnimationEvent[] events => added.ToArray();
        public void AddEvent(AnimationEvent evt) => added.Add(evt);
    }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
    }

    // Plays its first clip in a loop and sends the clip's events by name to this object.
    public class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationClip> clips = new List<AnimationClip>();
        [NonSerialized] List<AnimationState> states;

        List<AnimationState> States => states ?? (states = clips.Select(c => new AnimationState { clip = c, name = c.name }).ToList());

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips.Add(clip);
            states = null;
        }

        public IEnumerator GetEnumerator() => States.GetEnumerator();

        internal void Tick(float dt)
        {
            if (!enabled || States.Count == 0) return;
            AnimationState s = States[0];
            float length = Math.Max(s.clip.length, 1e-3f), from = s.time, to = s.time + dt;
            while (true)
            {
                foreach (AnimationEvent e in s.clip.events)
                    if (e.time > from && e.time <= Math.Min(to, length) || from == 0 && e.time == 0)
                        gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
                if (to < length || destroyed) break;
                from = 0;
                to -= length;
            }
            s.time = to;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// The ray always runs along the camera's forward axis, as for an orthographic camera, even
        /// when orthographic is false, unlike Unity's perspective rays.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 offset = new Vector3((pos.x - Screen.width / 2f) * UnitsPerPixel, (pos.y - Screen.height / 2f) * UnitsPerPixel, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(p.x / UnitsPerPixel + Screen.width / 2f, p.y / UnitsPerPixel + Screen.height / 2f, p.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>
        /// Only BoxCollider overrides this, so any other collider is never hit in this stub, unlike
        /// Unity, where every collider shape can be hit.
        /// </summary>
        internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
    }

    // A box around the transform: center and size in local units, scaled and rotated with it.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool Hit(Ray ray, out float distance)
        {
            // The ray is tested against the world-axis box enclosing the eight transformed
            // corners, so a rotated box is hit over a larger area than Unity's oriented box.
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1f;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)));
                min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
                max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
            }
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int a = 0; a < 3; a++)
            {
                if (Math.Abs(d[a]) < 1e-9f)
                {
                    if (o[a] < lo[a] || o[a] > hi[a]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[a] - o[a]) / d[a], t2 = (hi[a] - o[a]) / d[a];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside the box hits at distance 0, whereas Unity's Raycast does not
            // detect colliders that contain the ray origin.
            distance = Math.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object on a layer in the mask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.Components<Collider>())
                if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Hit(ray, out float d) && d <= maxDistance && d < best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
                }
            return hitInfo.collider != null;
        }
    }

    // Moved each frame by its velocity, with gravity; forces act over one physics step.
    public class Rigidbody2D : Component
    {
        const float Step = 0.02f;
        public float mass = 1f, gravityScale = 1f;
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force) => velocity = velocity + force * (Step / mass);
        public void AddTorque(float torque) => angularVelocity += torque * Step / mass * 57.29578f;

        internal void Tick(float dt)
        {
            velocity = velocity + new Vector2(0, -9.81f * gravityScale * dt);
            transform.position = transform.position + (Vector3)velocity * dt;
            transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
        }
    }
}
