// Stand-in for the Unity engine (not Unity): only the members the game's scripts, the host and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType);
        }

        /// <summary>Copies the object's whole tree; references inside the tree point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            // The copy keeps the original's name in this stub, while Unity names a clone after its
            // original with "(Clone)" appended.
            GameObject copy = source.CopyTree(copies, null);
            foreach (Object o in copies.Values)
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(o, Remap(f.GetValue(o), copies));
            if (copy.activeInHierarchy)
                copy.Activated(true);
            return (T)copies[original];
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy))
                return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array mapped = (Array)array.Clone();
                for (int i = 0; i < mapped.Length; i++)
                    mapped.SetValue(Remap(mapped.GetValue(i), copies), i);
                return mapped;
            }
            return value;
        }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj)
        {
            // Destroy here accepts only a GameObject, removes it at once and sends no OnDestroy,
            // while Unity also destroys single components, defers removal to the end of the frame
            // and calls OnDestroy.
            GameObject go = (GameObject)obj;
            if (go.activeInHierarchy)
                go.Activated(false);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            go.transform.parent = null;
            foreach (GameObject g in go.Tree())
                g.Forget();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // Each object starts with a RectTransform in this stub, while Unity's new GameObject
            // gets a plain Transform.
            AddComponent<RectTransform>();
            all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Activated(!was);
        }

        /// <summary>Awake and OnEnable, or OnDisable, for every behaviour that came into or left the hierarchy.</summary>
        internal void Activated(bool now)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                b.Activated(now);
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active)
                    child.gameObject.Activated(now);
        }

        internal void Forget()
        {
            all.Remove(this);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return transform.children.SelectMany(child => child.gameObject.Tree()).Prepend(this).ToList();
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies, Transform parent)
        {
            GameObject copy = (GameObject)Copy();
            copies[this] = copy;
            copy.components = components.Select(c => (Component)c.Copy()).ToList();
            for (int i = 0; i < components.Count; i++)
                copies[components[i]] = copy.components[i];
            foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>())
                b.awoken = b.started = false;
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            if (parent != null)
                parent.children.Add(copy.transform);
            all.Add(copy);
            foreach (Transform child in transform.children)
                child.gameObject.CopyTree(copies, copy.transform);
            return copy;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Activated(true);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= b.Send(methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field in this stub, so setting it sends no OnEnable or OnDisable, unlike
        /// Unity's enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Activated(bool now)
        {
            if (now && !awoken)
            {
                awoken = true;
                Send("Awake", null);
            }
            if (enabled)
                Send(now ? "OnEnable" : "OnDisable", null);
        }
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a message method by name, private ones too, as Unity does. False when there is none.</summary>
        internal bool Send(string methodName, object value)
        {
            int arity = value == null ? 0 : 1;
            if (!methods.TryGetValue((GetType(), methodName + arity), out MethodInfo method))
            {
                for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == methodName && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length != arity).FirstOrDefault();
                methods[(GetType(), methodName + arity)] = method;
            }
            if (method == null)
                return false;
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null
                : new[] { value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + methodName + ")");
            }
            return true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

        /// <summary>As in Unity, nothing is scheduled while the object is inactive; a scheduled call still runs after it is hidden.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (gameObject.activeInHierarchy)
                Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, repeatRate = repeatRate });
        }

        public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == this && i.method == methodName); }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>What the engine's player loop does, called by the host and the tests only.</summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeatRate;
        }

        internal static List<Invocation> invokes = new List<Invocation>();
        public const float FrameTime = 0.02f;

        /// <summary>One frame: time moves on, Start for new behaviours, due Invokes, then Update.</summary>
        public static void RunFrame()
        {
            // Every frame advances exactly 0.02 seconds here, while Unity's deltaTime follows the
            // real frame time.
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            foreach (MonoBehaviour b in Running())
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start", null);
                }
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time + 0.0001f).ToList())
            {
                if (!invokes.Contains(i))
                    continue;
                if (i.target.destroyed)
                {
                    invokes.Remove(i);
                    continue;
                }
                if (i.repeatRate < 0)
                    invokes.Remove(i);
                else
                    i.at += i.repeatRate;
                i.target.Send(i.method, null);
            }
            foreach (MonoBehaviour b in Running())
                b.Send("Update", null);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        /// <summary>Forgets the whole world, as a fresh start of the game would.</summary>
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(g => g.Forget());
            invokes.Clear();
            Time.time = 0;
            PlayerPrefs.prefs.Clear();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            Billing.StoreBilling.paid.Clear();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// The angles are stored as given here, while Unity derives them from the rotation, so
        /// reading them back there gives values from 0 to 360.
        /// </summary>
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Adds the position only, while Unity's TransformPoint also applies the transform's
        /// rotation and scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) { return position + point; }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null)
                parent.children.Remove(this);
            // The local position is kept, so the world position moves with the new parent, while
            // Unity's SetParent keeps the world position by default.
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            if (was != gameObject.activeInHierarchy)
                gameObject.Activated(!was);
        }

        public void SetAsLastSibling()
        {
            if (parent == null)
                return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Ignores the camera, pivot and rotation and always reports success, while Unity
            // returns false when the point cannot reach the rectangle's plane.
            localPoint = (Vector3)screenPoint - rect.position;
            return true;
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Camera : Behaviour
    {
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1, 1);
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs = new Dictionary<string, string>();
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out string value) ? value : ""; }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    }

    /// <summary>
    /// FindObjectsOfTypeAll here returns only components on scene objects, while Unity's also
    /// returns assets and prefabs, and objects such as sprites and clips.
    /// </summary>
    public static class Resources
    {
        /// <summary>Every live object of the type, inactive ones too.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return GameObject.all.SelectMany(g => g.components).OfType<T>().ToArray(); }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Unity gives Sprite no public constructor, so sprites there come from assets or
        /// Sprite.Create.
        /// </summary>
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        float playedAt = float.NaN;

        public bool isPlaying { get { return clip != null && Time.time < playedAt + clip.length; } }

        public void Play()
        {
            playedAt = Time.time;
            if (!mute && clip != null)
                Debug.Log("sound: " + clip.name);
        }

        public void Stop() { playedAt = float.NaN; }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only logs the object's name, and no particles are emitted.
        /// </summary>
        public void Play() { Debug.Log("particles: " + name); }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Color imageColor = Color.white;
        public Sprite sprite;
        public float fillAmount = 1;

        public Color color
        {
            get { return imageColor; }
            set { imageColor = value; imageColor.a = Mathf.Clamp01(value.a); }
        }

        /// <summary>
        /// Does nothing here, while Unity's resizes the RectTransform to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
