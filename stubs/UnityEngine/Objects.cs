// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, the
// built-in components and assets): only the members the game scripts and the example host call.
// Plain: no rendering and no sound; the Rigidbody is a small die-on-a-floor simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // An active copy in the scene; references inside the copied hierarchy point at the copy.
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<object, object>();
            var source = (GameObject)original;
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is MonoBehaviour))
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            if (copy.activeInHierarchy) Engine.Awake(copy);
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
                map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value != null && map.TryGetValue(value, out var mapped) ? mapped : value;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Changed();
            return c;
        }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public Camera camera => GetComponent<Camera>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();

        public void SendMessage(string method, object value = null)
        {
            foreach (var c in components.ToList()) Engine.Call(c, method, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public Camera camera => gameObject.camera;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        Action[] messages;

        // Update, LateUpdate and OnGUI, as found on this behaviour's type.
        internal Action[] Messages => messages ??= new[] { "Update", "LateUpdate", "OnGUI" }
            .Select(n => (Action)Engine.Find(GetType(), n)?.CreateDelegate(typeof(Action), this)).ToArray();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        // Setting it turns the transform to look that way; a zero vector leaves it.
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set { if (value.magnitude > 1e-5f) rotation = Quaternion.LookRotation(value, Vector3.up); }
        }

        // Keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
    }

    public class Camera : Behaviour
    {
        // A 60 degree perspective view onto the 1280x720 screen, origin bottom-left.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float f = Screen.height / 2 / MathF.Tan(30 * Mathf.Deg2Rad) / v.z;
            return new Vector3(Screen.width / 2 + v.x * f, Screen.height / 2 + v.y * f, v.z);
        }
    }

    public class Texture : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public void CopyPropertiesFromMaterial(Material source) { mainTexture = source.mainTexture; color = source.color; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
        public void CrossFade(string clip, float fadeLength) { }
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    // A unit cube that falls under gravity onto the floor at y = 0 and tumbles on its corners, with
    // bounce, friction and damping; lying on a face and slow, it comes to rest with a face straight
    // up and sleeps. Unity caps a body's spin at 7 rad/s by default.
    public class Rigidbody : Component
    {
        const float MaxAngularVelocity = 7, Inertia = 1f / 6, Bounce = 0.3f, Friction = 0.5f;
        Vector3 linear, angular;
        bool sleeping, touching;
        public Vector3 velocity { get => linear; set { linear = value; sleeping = false; } }
        public Vector3 angularVelocity { get => angular; set { angular = value; sleeping = false; } }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() => sleeping;

        internal void Step(float frame)
        {
            if (sleeping) return;
            bool wasTouching = touching;
            Vector3 hit = Vector3.zero;
            touching = false;
            for (int i = 0; i < 4; i++) SubStep(frame / 4, ref hit);
            if (touching && !wasTouching) gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = hit });
            // Lying on a face (its centre half a unit up) and slow.
            if (touching && transform.position.y < 0.52f && linear.magnitude < 0.5f && angular.magnitude < 1) Rest();
        }

        void SubStep(float dt, ref Vector3 hit)
        {
            if (angular.magnitude > MaxAngularVelocity) angular = angular.normalized * MaxAngularVelocity;
            linear.y -= 9.81f * dt;
            Vector3 p = transform.position + linear * dt;
            Quaternion q = angular.magnitude > 0 ? Quaternion.AngleAxis(angular.magnitude * dt / Mathf.Deg2Rad, angular) * transform.rotation : transform.rotation;
            // The lowest corner takes the floor's impulse.
            Vector3 r = Vector3.zero;
            for (int c = 0; c < 8; c++)
            {
                Vector3 corner = q * new Vector3((c & 1) - 0.5f, (c >> 1 & 1) - 0.5f, (c >> 2 & 1) - 0.5f);
                if (corner.y < r.y) r = corner;
            }
            if (p.y + r.y < 0)
            {
                p.y = -r.y;
                Vector3 v = linear + Vector3.Cross(angular, r);
                if (v.y < 0)
                {
                    if (!touching) hit = -v;
                    touching = true;
                    Vector3 arm = Vector3.Cross(r, Vector3.up);
                    float normal = -(1 + Bounce) * v.y / (1 + Vector3.Dot(arm, arm) / Inertia);
                    Vector3 slide = new Vector3(v.x, 0, v.z), impulse = Vector3.up * normal;
                    if (slide.magnitude > 0)
                    {
                        Vector3 t = slide.normalized, tarm = Vector3.Cross(r, t);
                        float stop = slide.magnitude / (1 + Vector3.Dot(tarm, tarm) / Inertia);
                        impulse = impulse - t * Mathf.Clamp(stop, 0, Friction * normal);
                    }
                    linear = linear + impulse;
                    angular = angular + Vector3.Cross(r, impulse) * (1 / Inertia);
                }
                float damping = MathF.Exp(-2 * dt);
                linear *= damping;
                angular *= damping;
            }
            transform.position = p;
            transform.rotation = q;
        }

        // Turns the body to the nearest of the 24 axis-aligned orientations and sleeps.
        void Rest()
        {
            Vector3[] axes = { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back };
            Quaternion r = transform.rotation;
            Vector3 up = axes.OrderByDescending(a => Vector3.Dot(r * a, Vector3.up)).First();
            var side = (from a in axes where Vector3.Dot(a, up) == 0
                        from f in new[] { Vector3.right, Vector3.left, Vector3.forward, Vector3.back }
                        orderby Vector3.Dot(r * a, f) descending select (a, f)).First();
            transform.rotation = Quaternion.LookRotation(side.f, Vector3.up) * Quaternion.Inverse(Quaternion.LookRotation(side.a, up));
            linear = angular = Vector3.zero;
            sleeping = true;
        }
    }
}
