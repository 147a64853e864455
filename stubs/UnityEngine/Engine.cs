// A plain stand-in for the Unity engine: the engine loop and the host's calls (Engine), with Time, Input,
// Application, Debug and PlayerPrefs. One frame: pending Starts; FixedUpdate steps as scaled time asks, each
// followed by a physics step; pending Starts; OnMouseDown on a Mouse0 press; Update; due coroutines and
// invokes; OnGUI; the frame's destroys; the scene load; then the frame's key and button presses are cleared.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // ---- The host's calls -------------------------------------------------------------------------

        // Real seconds one frame lasts; Time.deltaTime in Update is FrameStep * Time.timeScale.
        public static float FrameStep = 0.02f;

        // A prefab: not in the scene, gets no messages, not found by Find. Objects parented under it join it.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Frame()
        {
            frame++;
            keysDown = pendingKeys; pendingKeys = new HashSet<KeyCode>();
            buttonsDown = pendingButtons; pendingButtons = new HashSet<string>();
            time += FrameStep * (double)timeScale;

            RunStarts();
            while (fixedTime + FixedStep <= time + 1e-7)
            {
                fixedTime += FixedStep;
                inFixed = true;
                try
                {
                    foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabledSent) Send(mb, "FixedUpdate");
                    Physics2D.Step(FixedStep);
                }
                finally { inFixed = false; }
                RunStarts();
            }
            RunStarts();
            if (keysDown.Contains(KeyCode.Mouse0)) Physics2D.MouseDown();
            // No LateUpdate message is sent in this loop, while Unity calls it on every enabled
            // script after Update each frame.
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabledSent) Send(mb, "Update");
            RunCoroutines();
            RunInvokes();
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabledSent) Send(mb, "OnGUI");
            RunDestroys();
            LoadPendingScene();
            keysDown.Clear();
            buttonsDown.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear();
            pendingStarts.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            Physics2D.contacts.Clear();
            FrameStep = 0.02f;
            frame = 0; time = 0; fixedTime = 0; levelLoadTime = 0; timeScale = 1f; inFixed = false;
            pendingKeys.Clear(); keysDown.Clear(); pendingButtons.Clear(); buttonsDown.Clear(); heldButtons.Clear();
            mousePosition = Vector3.zero;
            PlayerPrefs.values.Clear();
            sceneNames = new string[0];
            pendingLoad = null;
            activeIndex = 0; activeName = null;
            SceneManager.ClearHandlers();
            Application.ClearHandlers();
            Application.streamingAssetsPath = Application.DefaultStreamingAssets;
            Random.InitState(0);
            Cursor.visible = true;
            Debug.isDebugBuild = true;
        }

        // GetKeyDown is true in the next frame. Mouse0 also clicks the collider under the mouse (OnMouseDown)
        // and is the "Fire1" button for that frame.
        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
            if (key == KeyCode.Mouse0) pendingButtons.Add("Fire1");
        }
        public static void PressButton(string name) => pendingButtons.Add(name);
        public static void HoldButton(string name, bool held)
        {
            if (held) heldButtons.Add(name); else heldButtons.Remove(name);
        }
        public static void SetMousePosition(Vector3 screenPoint) => mousePosition = screenPoint;

        // Scene names in build order.
        public static void SetScenes(params string[] names) => sceneNames = names ?? new string[0];

        // ---- State ------------------------------------------------------------------------------------

        internal const double FixedStep = 0.02f;
        internal static int frame;
        internal static double time, fixedTime, levelLoadTime;
        internal static float timeScale = 1f;
        internal static bool inFixed;

        internal static readonly List<GameObject> objects = new List<GameObject>();       // scene objects
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();

        static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static HashSet<string> pendingButtons = new HashSet<string>(), buttonsDown = new HashSet<string>();
        static readonly HashSet<string> heldButtons = new HashSet<string>();
        internal static Vector3 mousePosition;

        internal static string[] sceneNames = new string[0];
        static (string name, int index)? pendingLoad;
        static int activeIndex;
        static string activeName;

        class InvokeCall { public MonoBehaviour owner; public string method; public double due; public float rate; public bool cancelled; }

        internal static bool KeyDown(KeyCode key) => keysDown.Contains(key);
        internal static bool ButtonDown(string name) => buttonsDown.Contains(name);
        internal static bool Button(string name) => heldButtons.Contains(name) || buttonsDown.Contains(name);

        // ---- Objects in the scene ---------------------------------------------------------------------

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.tr.children) Collect(child.go, into);
        }
        static List<GameObject> Subtree(GameObject go) { var l = new List<GameObject>(); Collect(go, l); return l; }

        static void Track(Component c, bool add)
        {
            if (c is MonoBehaviour mb) { if (add) behaviours.Add(mb); else behaviours.Remove(mb); }
            else if (c is Collider2D col) { if (add) colliders.Add(col); else colliders.Remove(col); }
            else if (c is Rigidbody2D rb) { if (add) bodies.Add(rb); else bodies.Remove(rb); }
        }

        // A parent change may move objects between the scene and a prefab, and changes activeInHierarchy.
        internal static void ParentChanged(GameObject go)
        {
            bool inScene = go.tr.parentT == null ? go.inScene : go.tr.parentT.go.inScene;
            if (inScene != go.inScene)
                foreach (GameObject g in Subtree(go))
                {
                    if (g.inScene == inScene || g.destroyed) continue;
                    g.inScene = inScene;
                    if (inScene) objects.Add(g); else objects.Remove(g);
                    foreach (Component c in g.components) Track(c, inScene);
                }
            HierarchyChanged(go);
        }

        internal static void HierarchyChanged(GameObject go)
        {
            foreach (GameObject g in Subtree(go))
            {
                if (!g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is MonoBehaviour mb) StopCoroutines(mb);
                foreach (Component c in g.components.ToArray()) Refresh(c);
            }
        }

        // Brings a script's messages in line with its state: Awake once its object is active, then OnEnable
        // or OnDisable as it becomes active and enabled or stops being so; Start is queued for the next frame.
        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.go.inScene) return;
            if (!mb.awoken && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            bool want = mb.ActiveAndEnabled && mb.awoken;
            if (want && !mb.enabledSent)
            {
                mb.enabledSent = true;
                Send(mb, "OnEnable");
                if (!mb.started && !mb.startQueued && mb.enabledSent) { mb.startQueued = true; pendingStarts.Add(mb); }
            }
            else if (!want && mb.enabledSent)
            {
                mb.enabledSent = false;
                Send(mb, "OnDisable");
            }
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (Object.Dead(go)) throw new ArgumentException("AddComponent on a destroyed GameObject");
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: can't add a component of type " + type.Name);
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.type != null && FindComponent(go, req.type) == null) AddComponent(go, req.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            Serialization.ApplyDefaults(c);
            if (go.inScene)
            {
                Track(c, true);
                Refresh(c);
            }
            return c;
        }

        static Component FindComponent(GameObject go, Type type)
        {
            foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // ---- Instantiate --------------------------------------------------------------------------------

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component)?.go;
            if (root == null)
            {
                var copyObj = (Object)Serialization.CloneObject(original);
                copyObj.objName = original.objName + "(Clone)";
                return copyObj;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CopyTree(root, map, pairs);
            foreach (var (from, to) in pairs) Serialization.CopyFields(from, to, map);
            copy.objName = root.objName + "(Clone)";
            copy.tr.localPos = position ?? root.tr.position;
            copy.tr.localRot = rotation ?? root.tr.rotation;
            List<GameObject> all = Subtree(copy);
            foreach (GameObject g in all)
            {
                Register(g);
                foreach (Component c in g.components) Track(c, true);
            }
            HierarchyChanged(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var to = new GameObject(from.objName, false)
            {
                activeField = from.activeField, kept = false, tag = from.tag, layerField = from.layerField,
            };
            map[from] = to;
            map[from.tr] = to.tr;
            to.tr.localPos = from.tr.localPos;
            to.tr.localRot = from.tr.localRot;
            to.tr.scale = from.tr.scale;
            foreach (Component c in from.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = to;
                to.components.Add(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (Transform child in from.tr.children)
            {
                GameObject childCopy = CopyTree(child.go, map, pairs);
                childCopy.tr.parentT = to.tr;
                to.tr.children.Add(childCopy.tr);
            }
            return to;
        }

        // ---- Destroy ------------------------------------------------------------------------------------

        internal static void Destroy(Object obj, float t)
        {
            if (Object.Dead(obj)) return;
            destroys.Add((obj, time + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            for (int pass = 0; pass < 8 && destroys.Count > 0; pass++)
            {
                var due = destroys.FindAll(d => d.due <= time + 1e-9);
                if (due.Count == 0) break;
                destroys.RemoveAll(d => d.due <= time + 1e-9);
                foreach (var d in due) DestroyNow(d.obj);
            }
            destroys.RemoveAll(d => Object.Dead(d.obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.Dead(obj)) return;
            if (obj is GameObject go)
            {
                List<GameObject> all = Subtree(go);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabledSent && !mb.destroyed) { mb.enabledSent = false; Send(mb, "OnDisable"); }
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { Send(mb, "OnDestroy"); }
                go.tr.parentT?.children.Remove(go.tr);
                go.tr.parentT = null;
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components) Forget(c);
                    g.destroyed = true;
                    if (g.inScene) objects.Remove(g);
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledSent) { mb.enabledSent = false; Send(mb, "OnDisable"); }
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.go.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            if (c.destroyed) return;
            c.destroyed = true;
            if (c.go.inScene) Track(c, false);
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                foreach (InvokeCall call in invokes) if (call.owner == mb) call.cancelled = true;
                pendingStarts.Remove(mb);
            }
        }

        // ---- Messages -----------------------------------------------------------------------------------

        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

        // A method of that name on the script's class or its bases, any access; parameterless, or with one
        // parameter of the given type when one is given.
        internal static MethodInfo FindMethod(Type type, string name, Type arg)
        {
            var key = (type, name, arg);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (arg != null && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(arg)))
                    {
                        found = m;
                        if (ps.Length == 1 || arg == null) break;
                    }
                }
            methods[key] = found;
            return found;
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null, Type argType = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, argType);
            if (m == null) return;
            Call(mb, m, argType == null || m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static void SendToObject(GameObject go, string message, object arg, Type argType)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, arg, argType);
        }

        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
            catch (Exception e) { Debug.LogException(e); return; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        static List<MonoBehaviour> Running() => new List<MonoBehaviour>(behaviours);

        static void RunStarts()
        {
            for (int guard = 0; guard < 100 && pendingStarts.Count > 0; guard++)
            {
                var batch = new List<MonoBehaviour>(pendingStarts);
                pendingStarts.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.startQueued = false;
                    if (mb.started || mb.destroyed) continue;
                    if (!mb.ActiveAndEnabled) continue;   // OnEnable queues it again
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
        }

        // ---- Coroutines and invokes ----------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (Object.Dead(mb) || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb?.go?.objName + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.lastFrame = frame;
            co.waitingFor = null;
            co.resumeAt = 0;
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogException(e);
                return;
            }
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.resumeAt = time + w.seconds; break;
                case Coroutine c: co.waitingFor = c; break;
                case IEnumerator e: co.waitingFor = StartCoroutine(co.owner, e); break;
            }
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.lastFrame >= frame) continue;
                if (co.waitingFor != null && !co.waitingFor.done) continue;
                if (time + 1e-9 < co.resumeAt) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate)
        {
            if (Object.Dead(mb)) return;
            invokes.Add(new InvokeCall { owner = mb, method = method, due = time + Math.Max(0f, delay), rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            foreach (InvokeCall call in invokes) if (call.owner == mb && (method == null || call.method == method)) call.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (call.cancelled || call.due > time + 1e-9) continue;
                if (call.rate > 0f) call.due += call.rate; else call.cancelled = true;
                MethodInfo m = FindMethod(call.owner.GetType(), call.method, null);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
                    call.cancelled = true;
                    continue;
                }
                Call(call.owner, m, null);
            }
            invokes.RemoveAll(call => call.cancelled);
        }

        // ---- Scenes -------------------------------------------------------------------------------------

        internal static Scene ActiveScene()
        {
            string name = activeName ?? (activeIndex >= 0 && activeIndex < sceneNames.Length ? sceneNames[activeIndex] : "");
            return new Scene(name, activeIndex);
        }

        internal static void RequestLoad(string name)
        {
            // A name not among the scene names still loads, with build index -1; Unity logs an
            // error and loads nothing for a scene missing from the build settings.
            pendingLoad = (name, Array.IndexOf(sceneNames, name));
        }

        // An index outside the host's scene names still loads; the active scene's own index reloads it by name.
        internal static void RequestLoad(int index)
        {
            string name = index >= 0 && index < sceneNames.Length ? sceneNames[index] : index == activeIndex ? ActiveScene().name : null;
            // For such an index Unity logs an error and loads nothing; here the load goes ahead
            // with an empty name.
            if (name == null)
            {
                Debug.LogWarning("Scene with build index " + index + " is not among the build scene names (Engine.SetScenes).");
                name = "";
            }
            pendingLoad = (name, index);
        }

        static void LoadPendingScene()
        {
            if (pendingLoad == null) return;
            var (name, index) = pendingLoad.Value;
            pendingLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.tr.parentT == null && !go.kept) DestroyNow(go);
            destroys.RemoveAll(d => Object.Dead(d.obj));
            Physics2D.contacts.Clear();
            activeIndex = index;
            activeName = name;
            levelLoadTime = time;
            // Only unloading happens: no objects of the new scene are created, unlike Unity, which
            // builds them from the scene, so sceneLoaded fires with just the kept objects left.
            SceneManager.RaiseLoaded(new Scene(name, index));
        }
    }

    public static class Time
    {
        public static float time => (float)(Engine.inFixed ? Engine.fixedTime : Engine.time);
        /// <summary>
        /// Outside FixedUpdate this is always FrameStep times timeScale, for example 0.02 at scale
        /// 1, with none of the frame-to-frame variation of Unity's measured deltaTime.
        /// </summary>
        public static float deltaTime => Engine.inFixed ? (float)Engine.FixedStep : Engine.FrameStep * Engine.timeScale;
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelLoadTime);
        public static float timeScale
        {
            get => Engine.timeScale;
            set => Engine.timeScale = value < 0f ? 0f : value;
        }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Home = 278, End = 279,
        Mouse0 = 323, Mouse1 = 324,
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.KeyDown(key);
        // Key names as Unity writes them: "space", "end", "home", "escape", "a".
        public static bool GetKeyDown(string name)
        {
            // Only names of this short KeyCode enum parse, in any letter case; other names, digit
            // names such as "1" among them, throw here though Unity accepts them.
            if (string.IsNullOrEmpty(name) || !Enum.TryParse(name, true, out KeyCode key) || int.TryParse(name, out _))
                throw new ArgumentException("Input Key named: " + name + " is unknown");
            return Engine.KeyDown(key);
        }
        /// <summary>
        /// An unknown button name gives false here and in GetButtonDown; Unity throws an
        /// ArgumentException for a button not set up in its input manager.
        /// </summary>
        public static bool GetButton(string buttonName) => Engine.Button(buttonName);
        public static bool GetButtonDown(string buttonName) => Engine.ButtonDown(buttonName);
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        internal static readonly string DefaultStreamingAssets = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        // The "StreamingAssets" folder beside the running program unless the host sets another.
        public static string streamingAssetsPath { get; set; } = DefaultStreamingAssets;

        // Every log, warning, error and exception: (message, stack trace, type).
        public static event Action<string, string, LogType> logMessageReceived;

        // No browser and no window here: both only log what the platform would do.
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        public static void Quit() => Debug.Log("Application.Quit");

        internal static void ClearHandlers() => logMessageReceived = null;
        internal static void Raise(string message, string stack, LogType type)
        {
            Action<string, string, LogType> handlers = logMessageReceived;
            if (handlers == null) return;
            foreach (Action<string, string, LogType> h in handlers.GetInvocationList())
            {
                try { h(message, stack, type); } catch { }
            }
        }
    }

    // Logs reach the host through Application.logMessageReceived; errors and exceptions are also written
    // to the standard error stream.
    public static class Debug
    {
        // True in the editor and in development builds; the host sets it false to play as a shipped build.
        public static bool isDebugBuild { get; set; } = true;
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception exception)
        {
            string text = exception.GetType().Name + ": " + exception.Message;
            Console.Error.WriteLine("Exception: " + text + Environment.NewLine + exception.StackTrace);
            Application.Raise(text, exception.StackTrace ?? "", LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message is Object o && Object.Dead(o) ? "null" : message.ToString();
            if (type == LogType.Error) Console.Error.WriteLine("Error: " + text);
            Application.Raise(text, "", type);
        }
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void DeleteAll() => values.Clear();
    }
}
