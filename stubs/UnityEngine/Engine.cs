// Stands in for the Unity engine: the object registry, messages, activation, Instantiate, the frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static List<Object> doomed = new List<Object>();
        private static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static int frame, building, pendingLevel = -1;
        internal static string loadedLevelName = "";
        internal static double time, fixedTime, realtime;
        internal static float deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
        internal static bool inFixed, quit;
        internal static AsyncOperation loading;
        internal static GameObject touched;
        // What a stand-in answers on the next frame, as a network answers later.
        internal static List<Action> nextFrame = new List<Action>();

        internal static double Now { get { return inFixed ? fixedTime : time; } }

        internal static void Reset()
        {
            DestroyRoots(true);
            objects.Clear();
            Coroutines.all.Clear();
            doomed.Clear();
            scenes.Clear();
            PhysicsWorld.Clear();
            frame = building = 0;
            pendingLevel = -1;
            loadedLevelName = "";
            time = fixedTime = realtime = 0;
            deltaTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixed = quit = false;
            loading = null;
            touched = null;
            nextFrame.Clear();
            Input.Clear();
            // A fixed seed makes every run draw the same numbers, while Unity seeds its generator
            // differently at each launch.
            Random.Seed(Random.DefaultSeed);
            PlayerPrefs.Load();
        }

        // ---- messages, found by name through the class hierarchy, private or public ----

        private static MethodInfo Method(Type type, string name)
        {
            Dictionary<string, MethodInfo> known;
            MethodInfo found;
            if (!methods.TryGetValue(type, out known)) methods[type] = known = new Dictionary<string, MethodInfo>();
            if (known.TryGetValue(name, out found)) return found;
            for (Type k = type; found == null && k != typeof(MonoBehaviour); k = k.BaseType)
                foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > 0)) found = m;
            return known[name] = found;
        }

        internal static object Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name);
            try
            {
                return m == null ? null : m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
        }

        // A message that returns an IEnumerator (such as Start) runs as a coroutine.
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            if (b.destroyed || Method(b.GetType(), name) == null) return;
            IEnumerator routine = Call(b, name, arg) as IEnumerator;
            if (routine != null && !b.destroyed) Coroutines.Start(b, routine, null);
        }

        internal static void SendToObject(GameObject g, string name, object arg = null)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (b.awoken) Send(b, name, arg);
        }

        // A message to every awoken behaviour of the active objects.
        internal static void Broadcast(string name, object arg)
        {
            foreach (MonoBehaviour b in AllBehaviours()) if (b.awoken && Live(b)) Send(b, name, arg);
        }

        internal static List<MonoBehaviour> AllBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects) list.AddRange(g.GetComponents<MonoBehaviour>());
            return list;
        }

        internal static bool Live(MonoBehaviour b) { return !b.destroyed && b.go.activeInHierarchy; }

        // ---- components and activation ----

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Tree(c.go)) yield return d;
        }

        internal static Component AddComponent(GameObject g, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (g.GetComponent(r.m_Type0) == null) AddComponent(g, r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour && building == 0 && g.activeInHierarchy) Wake((MonoBehaviour)c);
            return c;
        }

        // Awake once (also for a disabled script), then OnEnable when enabled.
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.on && Live(b)) Enable(b, true);
        }

        private static void Enable(MonoBehaviour b, bool on)
        {
            if (b.enableSent == on) return;
            b.enableSent = on;
            Send(b, on ? "OnEnable" : "OnDisable");
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.active == value) return;
            bool was = g.activeInHierarchy;
            g.active = value;
            ActiveChanged(g, was);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (was == now || building > 0) return;
            foreach (GameObject d in Tree(g))
                foreach (MonoBehaviour b in d.GetComponents<MonoBehaviour>())
                {
                    if (now && Live(b)) Wake(b);
                    if (now) continue;
                    Coroutines.Stop(b, null);
                    Enable(b, false);
                }
        }

        internal static void EnabledChanged(Behaviour be)
        {
            MonoBehaviour b = be as MonoBehaviour;
            if (b != null && b.awoken && Live(b) && building == 0) Enable(b, b.on);
        }

        // Destroyed at the end of the frame.
        internal static void Destroy(Object o)
        {
            if (!Object.IsNull(o)) doomed.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            Component comp = o as Component;
            // Destroying a Transform here destroys its whole GameObject, while Unity refuses to
            // destroy a Transform and logs an error.
            GameObject g = comp is Transform ? comp.go : o as GameObject;
            if (g == null && comp == null)
            {
                o.destroyed = true;
                return;
            }
            List<Component> parts = new List<Component>();
            List<GameObject> gos = g == null ? new List<GameObject>() : new List<GameObject>(Tree(g));
            foreach (GameObject d in gos) parts.AddRange(d.comps);
            if (g == null) parts.Add(comp);
            foreach (Component c in parts)
                if (c is MonoBehaviour)
                {
                    Coroutines.Stop((MonoBehaviour)c, null);
                    Enable((MonoBehaviour)c, false);
                }
            foreach (Component c in parts)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken) Send(b, "OnDestroy");
                if (b != null) Coroutines.Stop(b, null);
                c.destroyed = true;
                if (g == null) c.go.comps.Remove(c);
            }
            foreach (GameObject d in gos)
            {
                d.destroyed = true;
                objects.Remove(d);
            }
            if (g != null && g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
        }

        // The root objects with their children; all, or all but those kept across scenes.
        private static void DestroyRoots(bool all)
        {
            // When quitting, scripts get OnDisable and OnDestroy here but no OnApplicationQuit,
            // which Unity sends to every object before it quits.
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parentT == null && (all || !g.keep)) DestroyNow(g);
        }

        // ---- Instantiate: a deep copy whose references into the copied hierarchy lead to the copies ----

        internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            GameObject source = original is Component ? ((Component)original).go : original as GameObject;
            if (Object.IsNull(source)) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            building++;
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.lp = position ?? source.transform.position;
            copy.transform.lr = position.HasValue ? rotation : source.transform.rotation;
            building--;
            if (building == 0) ActiveChanged(copy, false);
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(source.name);
            Transform t = g.transform, s = source.transform;
            map[source] = g;
            map[s] = t;
            g.tag = source.tag;
            g.layer = source.layer;
            g.active = source.active;
            t.lp = s.lp;
            t.lr = s.lr;
            t.ls = s.ls;
            t.parentT = parent;
            if (parent != null) parent.children.Add(t);
            foreach (Component c in source.comps)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
                if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
            }
            foreach (Transform child in s.children) CopyTree(child.go, t, map);
            return g;
        }

        // As Unity's serialization: public and [SerializeField] fields of serializable types; all the
        // engine's own fields except its [NonSerialized] bookkeeping.
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type k = from.GetType(); k != typeof(object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Serializable(f.FieldType)
                        && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        private static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // A list or array whose elements are themselves lists or arrays is copied here, though
            // Unity's serializer skips such nested containers.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.Assembly == typeof(Object).Assembly || (t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false));
        }

        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            Type t = v == null ? null : v.GetType();
            if (t == null || t == typeof(string) || t.IsPrimitive || t.IsEnum || (t.IsValueType && t.Assembly == typeof(Object).Assembly)) return v;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList)
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) l.Add(CopyValue(e, map));
                return l;
            }
            object n = t.IsValueType ? v : Activator.CreateInstance(t, true);
            CopyFields(v, n, map);
            return n;
        }

        // ---- the frame ----

        private static void StartPass()
        {
            for (bool again = true; again; )
            {
                again = false;
                foreach (MonoBehaviour b in AllBehaviours())
                    if (!b.started && b.awoken && b.on && Live(b))
                    {
                        b.started = again = true;
                        Send(b, "Start");
                    }
            }
        }

        private static void UpdatePass(string message)
        {
            foreach (MonoBehaviour b in AllBehaviours()) if (b.started && b.on && Live(b)) Send(b, message);
        }

        internal static void Step()
        {
            frame++;
            realtime += 1.0 / 60;
            // Each frame lasts a fixed 1/60 s scaled by timeScale, where Unity measures real
            // elapsed time. With the default 0.02 s fixed step, frame 1 (time 0.0167) gets no
            // FixedUpdate, frame 2 (0.0333) gets one at 0.02, and so on, for 5 FixedUpdates in
            // every 6 frames.
            deltaTime = timeScale / 60f;
            time += deltaTime;
            Input.NextFrame();
            Action[] answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action answer in answers) answer();
            StartPass();
            while (fixedDeltaTime > 0 && fixedTime + fixedDeltaTime <= time + 1e-7)
            {
                fixedTime += fixedDeltaTime;
                inFixed = true;
                UpdatePass("FixedUpdate");
                PhysicsWorld.Step(fixedDeltaTime);
                Coroutines.Run(1);
                inFixed = false;
            }
            // The touched object gets OnMouseDown, OnMouseUp and OnMouseUpAsButton together in one
            // frame, as a press and release at once, while Unity sends OnMouseDown on the press
            // frame and the other two on the release frame.
            if (touched && touched.activeInHierarchy)
                foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" }) SendToObject(touched, m);
            touched = null;
            StartPass();
            // LateUpdate is never sent here, while Unity sends it after Update every frame.
            UpdatePass("Update");
            Coroutines.Run(0);
            Coroutines.Run(2);
            Object[] ending = doomed.ToArray();
            doomed.Clear();
            foreach (Object d in ending) DestroyNow(d);
            // Progress climbs a fixed 0.3 a frame (0.3, 0.6, 0.9), so with activation allowed the
            // scene loads in the fourth Step after LoadLevelAsync. Unity's progress follows the
            // real loading work, but it too holds at 0.9 while activation is held back.
            if (loading != null && loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            else if (loading != null && loading.allowSceneActivation) pendingLevel = loading.level;
            if (pendingLevel >= 0) LoadScene(pendingLevel, true);
            // Quitting tears the scene down at the end of the frame.
            if (quit) DestroyRoots(true);
        }

        // ---- scenes ----

        internal static int SceneIndex(string name)
        {
            int i = scenes.FindIndex(s => s.Key == name);
            if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return i;
        }

        // Destroys all but DontDestroyOnLoad objects, builds the scene, wakes it, then OnLevelWasLoaded.
        internal static void LoadScene(int index, bool notify)
        {
            pendingLevel = -1;
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            DestroyRoots(false);
            if (loading != null)
            {
                loading.progress = 1f;
                loading.isDone = true;
                loading = null;
            }
            loadedLevelName = scenes[index].Key;
            HashSet<GameObject> before = new HashSet<GameObject>(objects, ReferenceEqualityComparer.Instance);
            building++;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building--;
            }
            foreach (GameObject g in objects.ToArray())
                if (!before.Contains(g) && g.activeInHierarchy) foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (Live(b)) Wake(b);
            if (notify) Broadcast("OnLevelWasLoaded", index);
        }
    }
}
