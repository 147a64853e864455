// A plain stand-in for the Unity engine: objects, game objects, components, transforms and scripts.
// Written from the game's calls; the engine loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal string objName = "";
        internal bool destroyed;

        public string name
        {
            get => this is Component c && c.go != null ? c.go.objName : objName;
            set { if (this is Component c && c.go != null) c.go.objName = value; else objName = value; }
        }

        internal static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            if (da || db) return da && db;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Engine.Instantiate(original, position, rotation);

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj) => Engine.Destroy(obj, 0f);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.go;
            if (Dead(go)) return;
            if (go.tr.parentT != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeField = true;
        internal bool inScene;
        internal bool kept;
        string tagField = "Untagged";
        internal int layerField;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            objName = name;
            tr = new Transform { go = this };
            components.Add(tr);
            if (register) Engine.Register(this);
        }

        public Transform transform => tr;
        public string tag { get => tagField; set => tagField = value ?? "Untagged"; }
        public int layer { get => layerField; set => layerField = value; }
        public bool activeSelf => activeField;
        public bool activeInHierarchy => inScene && !destroyed && ActiveChain;
        internal bool ActiveChain => activeField && (tr.parentT == null || tr.parentT.go.ActiveChain);

        public void SetActive(bool value)
        {
            if (destroyed || activeField == value) return;
            activeField = value;
            Engine.HierarchyChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default;
        }
        public T GetComponentInChildren<T>()
        {
            if (!ActiveChain) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in tr.children)
            {
                T found = child.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        internal T GetComponentInParent<T>()
        {
            for (GameObject g = this; g != null; g = g.tr.parentT?.go)
            {
                T found = g.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
        public Component GetComponentInParent(Type type)
        {
            for (GameObject g = this; g != null; g = g.tr.parentT?.go)
                foreach (Component c in g.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static GameObject Find(string name)
        {
            // Compares only the stored name of each active scene object; Unity also accepts a path
            // with slashes and walks the hierarchy, which this stub does not.
            foreach (GameObject go in Engine.objects) if (go.objName == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag with no active match gives null here, and an empty array below; Unity throws
            // for a tag not defined in its tag manager, a list this stub lacks.
            foreach (GameObject go in Engine.objects) if (go.tagField == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in Engine.objects) if (go.tagField == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        /// <summary>
        /// A destroyed component still hands back its GameObject and transform here, where Unity
        /// throws MissingReferenceException on such access.
        /// </summary>
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.tag == tag;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public enum Space { World = 0, Self = 1 }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 scale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Transform parent
        {
            get => parentT;
            set
            {
                if (value == this || (value != null && value.IsChildOf(this))) return;
                // World position and rotation are restored after the move, but localScale is left
                // unchanged, so the world scale shifts under a scaled parent; Unity adjusts
                // localScale to keep it.
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = p;
                rotation = r;
                Engine.ParentChanged(go);
            }
        }
        internal bool IsChildOf(Transform t)
        {
            for (Transform p = this; p != null; p = p.parentT) if (p == t) return true;
            return false;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo)
            => position += relativeTo == Space.World ? translation : rotation * translation;

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMag > 1e-12f) rotation = Quaternion.LookRotation(d);
        }

        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + localRot * new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
            return parentT == null ? local : parentT.TransformPoint(local);
        }
        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parentT == null ? world : parentT.InverseTransformPoint(world);
            Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Div(q.x, scale.x), Div(q.y, scale.y), Div(q.z, scale.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                Engine.Refresh(this);
            }
        }
        internal bool ActiveAndEnabled => enabledField && !destroyed && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, enabledSent, startQueued;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.CancelInvokes(this, methodName);
    }

    // What a coroutine may yield: WaitForSeconds waits in scaled time, a Coroutine or IEnumerator waits for
    // that routine, anything else waits one frame.
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int lastFrame;
        internal double resumeAt;
        internal Coroutine waitingFor;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Inspector attributes: only marks here.
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    // AddComponent adds the required components first.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}
