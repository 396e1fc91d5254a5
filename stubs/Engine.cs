// Stand-in for the Unity engine's player loop: scenes, the frame loop at 60 frames a second, the
// messages the engine sends to scripts (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable,
// trigger and collision messages), coroutines, deferred Destroy and 2D contacts between box
// colliders. It runs the game's scripts as the engine would; there is no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float FrameTime = 1f / 60f;
        internal const float FixedStep = 0.02f;
        const double Epsilon = 1e-6;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
            public bool over;
        }

        sealed class PairComparer : IEqualityComparer<(Collider2D, Collider2D)>
        {
            public bool Equals((Collider2D, Collider2D) x, (Collider2D, Collider2D) y) =>
                ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);

            public int GetHashCode((Collider2D, Collider2D) pair) => HashCode.Combine(pair.Item1.id, pair.Item2.id);
        }

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static List<(Object target, double due)> doomed = new List<(Object, double)>();
        static HashSet<(Collider2D, Collider2D)> contacts = NewContacts();
        static readonly List<string> sounds = new List<string>();
        static bool building, scriptsUnsorted;
        static int pendingScene = -1;
        static double fixedBacklog;

        internal static double time;
        internal static int frame;
        internal static bool inFixedStep, touched;
        internal static int sceneIndex = -1;
        internal static System.Random random = new System.Random();

        internal static IEnumerable<GameObject> SceneObjects => objects;
        internal static string SceneName => sceneIndex < 0 ? "" : scenes[sceneIndex].name;

        /// <summary>Starts a fresh device: no scenes, no objects, game time 0, the saved data of
        /// the given folder.</summary>
        public static void Boot(string dataPath)
        {
            Directory.CreateDirectory(dataPath);
            scenes.Clear();
            Clear();
            sounds.Clear();
            time = 0;
            frame = 0;
            fixedBacklog = 0;
            sceneIndex = pendingScene = -1;
            touched = inFixedStep = false;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.instance = null;
        }

        /// <summary>Registers a scene under the next build index; build creates its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads the scene of build index 0 at once.</summary>
        public static void LoadFirstScene() => LoadNow(0);

        /// <summary>Objects are kept out of the scene, as prefabs: never updated, never found.</summary>
        public static void KeepOutOfScene(GameObject prefab) => prefab.prefab = true;

        /// <summary>The sounds played since the last call, by clip name.</summary>
        public static string[] TakeSounds()
        {
            string[] played = sounds.ToArray();
            sounds.Clear();
            return played;
        }

        /// <summary>Runs one frame; touch makes Input.GetMouseButtonDown(0) true for it.</summary>
        public static void Frame(bool touch = false)
        {
            // Each frame advances game time by exactly 1/60 s times Time.timeScale, unlike Unity,
            // where the frame step follows the real frame rate.
            frame++;
            double step = FrameTime * Time.timeScale;
            time += step;
            touched = touch;
            RunStarts();
            fixedBacklog += step;
            while (Time.timeScale > 0 && fixedBacklog >= FixedStep - Epsilon)
            {
                fixedBacklog -= FixedStep;
                inFixedStep = true;
                foreach (MonoBehaviour script in Running())
                {
                    Send(script, "FixedUpdate");
                }
                Physics();
                inFixedStep = false;
                RunStarts();
            }
            foreach (MonoBehaviour script in Running())
            {
                Send(script, "Update");
            }
            // Only Update is sent before the coroutines resume. Unlike Unity, no LateUpdate
            // follows it, so a script's LateUpdate never runs in this stub.
            ResumeRoutines();
            touched = false;
            EndOfFrame();
        }

        /// <summary>Quits as the engine does: every object disabled, PlayerPrefs saved.</summary>
        public static void Quit()
        {
            // Unlike Unity, no OnApplicationQuit message is sent before the objects are disabled.
            Unload();
            PlayerPrefs.Save();
        }

        internal static void PlaySound(string clip) => sounds.Add(clip);

        internal static void LoadScene(int index)
        {
            if (index >= 0 && index < scenes.Count)
            {
                pendingScene = index;
            }
            else
            {
                Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
            }
        }

        internal static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));

        internal static void Register(GameObject obj) => objects.Add(obj);

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour script)
            {
                if (scripts.Count > 0 && scripts[scripts.Count - 1].gameObject.id > script.gameObject.id)
                {
                    scriptsUnsorted = true;
                }
                scripts.Add(script);
            }
            if (!building && component.gameObject.activeInHierarchy)
            {
                Enable(component);
            }
        }

        // The scripts that get Update and FixedUpdate, in the order their objects were created.
        static MonoBehaviour[] Running()
        {
            if (scriptsUnsorted)
            {
                scripts = scripts.OrderBy(s => s.gameObject.id).ToList();
                scriptsUnsorted = false;
            }
            return scripts.Where(s => s.started && s.enabled && s.gameObject.activeInHierarchy).ToArray();
        }

        static void RunStarts()
        {
            bool startedOne = true;
            while (startedOne)
            {
                startedOne = false;
                foreach (MonoBehaviour script in scripts.ToArray())
                {
                    if (!script.started && script.awoken && script.enabled && script.gameObject.activeInHierarchy)
                    {
                        script.started = startedOne = true;
                        Send(script, "Start");
                    }
                }
            }
        }

        // Awake (once) and OnEnable when a component's object becomes active.
        static void Enable(Component component)
        {
            if (component.destroyed)
            {
                return;
            }
            component.Activated();
            if (component is MonoBehaviour script)
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
                if (script.enabled && !script.live && script.gameObject.activeInHierarchy)
                {
                    script.live = true;
                    Send(script, "OnEnable");
                }
            }
        }

        internal static void StopRoutines(Component owner) => routines.ForEach(r => r.over |= ReferenceEquals(r.owner, owner));

        static void Disable(Component component)
        {
            StopRoutines(component);
            if (component is MonoBehaviour script && script.live)
            {
                script.live = false;
                Send(script, "OnDisable");
            }
        }

        // The objects of a subtree whose activity follows the given root.
        static List<GameObject> Subtree(GameObject root)
        {
            var found = new List<GameObject> { root };
            for (int i = 0; i < found.Count; i++)
            {
                found.AddRange(found[i].transform.children.Select(t => t.gameObject).Where(o => o.activeSelf && !o.destroyed));
            }
            return found;
        }

        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject obj in Subtree(root))
            {
                foreach (Component component in obj.components.ToArray())
                {
                    if (nowActive)
                    {
                        Enable(component);
                    }
                    else
                    {
                        Disable(component);
                    }
                }
            }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Object made in map.Values)
            {
                if (made is MonoBehaviour script)
                {
                    Remap(script, map);
                }
            }
            copy.SetActiveQuietly(original.activeSelf);
            if (copy.activeInHierarchy)
            {
                ActiveChanged(copy, true);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, parent != null && original.activeSelf) { tag = original.tag };
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.transform.localPosition = original.transform.localPosition;
                copy.transform.localRotation = original.transform.localRotation;
            }
            foreach (Component component in original.components.Skip(1).Where(c => !c.destroyed))
            {
                Component made = component.CopyFor(copy);
                map[component] = made;
                copy.components.Add(made);
                if (made is MonoBehaviour script)
                {
                    scripts.Add(script);
                }
            }
            foreach (Transform child in original.transform.children.ToArray())
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // References inside the cloned hierarchy point at the copies; others stay as they are.
        static void Remap(MonoBehaviour script, Dictionary<Object, Object> map)
        {
            // Only single references and Object[] arrays are remapped. A List field keeps pointing
            // at the originals, whereas Unity also remaps object references held in serialized
            // lists.
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(script);
                    if (value is Object reference && map.TryGetValue(reference, out Object made))
                    {
                        field.SetValue(script, made);
                    }
                    else if (value is Object[] array && array.Any(o => o is not null && map.ContainsKey(o)))
                    {
                        var remapped = (Object[])array.Clone();
                        for (int i = 0; i < remapped.Length; i++)
                        {
                            if (remapped[i] is not null && map.TryGetValue(remapped[i], out Object item))
                            {
                                remapped[i] = item;
                            }
                        }
                        field.SetValue(script, remapped);
                    }
                }
            }
        }

        internal static void QueueDestroy(Object target, float delay) => doomed.Add((target, time + delay));

        /// <summary>
        /// Components get OnDisable here if they were live, but never OnDestroy. Unity sends
        /// OnDestroy to each destroyed script that had been awoken.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            if (target is GameObject obj)
            {
                var all = new List<GameObject> { obj };
                for (int i = 0; i < all.Count; i++)
                {
                    all.AddRange(all[i].transform.children.Select(t => t.gameObject));
                }
                foreach (GameObject item in all)
                {
                    bool active = item.activeInHierarchy;
                    foreach (Component component in item.components)
                    {
                        if (active)
                        {
                            Disable(component);
                        }
                        component.destroyed = true;
                    }
                }
                all.ForEach(o => o.destroyed = true);
                obj.transform.parent = null;
            }
            else if (target is Component component && !(component is Transform))
            {
                if (component.gameObject.activeInHierarchy)
                {
                    Disable(component);
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        static void EndOfFrame()
        {
            var due = doomed.Where(d => d.due <= time + Epsilon).ToList();
            doomed.RemoveAll(d => d.due <= time + Epsilon);
            due.ForEach(d => DestroyNow(d.target));
            if (due.Count > 0)
            {
                objects.RemoveAll(o => o.destroyed);
                scripts.RemoveAll(s => s.destroyed);
            }
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                LoadNow(next);
            }
        }

        static void Unload()
        {
            foreach (MonoBehaviour script in scripts.OrderBy(s => s.gameObject.id).ToArray())
            {
                if (script.live && !script.destroyed)
                {
                    Disable(script);
                }
            }
            // As in DestroyNow, scene objects are only marked destroyed here. Unlike Unity, none
            // of their scripts receives OnDestroy.
            objects.ForEach(o =>
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            });
            Clear();
        }

        static void Clear()
        {
            objects = new List<GameObject>();
            scripts = new List<MonoBehaviour>();
            routines = new List<Routine>();
            doomed = new List<(Object, double)>();
            contacts = NewContacts();
        }

        // Unloads every object of the current scene, builds the new one, then wakes its active
        // objects in creation order; their Start runs just before their first Update.
        static void LoadNow(int index)
        {
            Unload();
            sceneIndex = index;
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj.activeInHierarchy)
                {
                    obj.components.ToList().ForEach(Enable);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            // A routine started on an inactive object is dropped silently, unlike Unity, which
            // logs an error in that case.
            if (owner.gameObject.activeInHierarchy && Advance(routine))
            {
                routines.Add(routine);
            }
        }

        // Runs a routine to its next yield; false when it has ended.
        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            routine.resumeFrame = frame + 1;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        static void ResumeRoutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.over && routine.resumeFrame <= frame && routine.resumeAt <= time + Epsilon)
                {
                    routine.over = routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy || !Advance(routine);
                }
            }
            routines.RemoveAll(r => r.over);
        }

        // Moves bodies by their velocity and gravity, then sends the messages of the contacts that
        // began or ended in this step.
        static void Physics()
        {
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
            var bodies = live.OfType<Rigidbody2D>().ToArray();
            // Bodies only move here. Unlike Unity, non-trigger boxes that overlap are never pushed
            // apart, so they pass through each other and only get the messages.
            foreach (Rigidbody2D body in bodies.Where(b => b.gravityScale != 0 || b.velocity.magnitude > 0))
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * FixedStep);
                body.transform.position += (Vector3)(body.velocity * FixedStep);
            }
            var active = live.OfType<Collider2D>().Where(c => c.enabled).ToArray();
            var centres = active.Select(c => c.transform.position).ToArray();
            var withBody = new HashSet<GameObject>(bodies.Select(b => b.gameObject), ReferenceEqualityComparer.Instance);
            var moving = active.Select(c => withBody.Contains(c.gameObject)).ToArray();
            var now = NewContacts();
            for (int i = 0; i < active.Length; i++)
            {
                for (int j = 0; moving[i] && j < active.Length; j++)
                {
                    Collider2D a = active[i], b = active[j];
                    // These boxes ignore the object's rotation, unlike Unity's box colliders,
                    // which turn with their object.
                    if ((j > i || !moving[j]) && a.gameObject != b.gameObject
                        && Math.Abs(centres[i].x - centres[j].x) < (a.size.x + b.size.x) / 2
                        && Math.Abs(centres[i].y - centres[j].y) < (a.size.y + b.size.y) / 2)
                    {
                        now.Add(i < j ? (a, b) : (b, a));
                    }
                }
            }
            // Only Enter and Exit messages are sent. Unity also sends OnTriggerStay2D or
            // OnCollisionStay2D on each step while a contact lasts.
            foreach (var pair in now.Where(p => !contacts.Contains(p)).ToArray())
            {
                Contact(pair.Item1, pair.Item2, "Enter");
            }
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToArray())
            {
                Contact(pair.Item1, pair.Item2, "Exit");
            }
            contacts = now;
        }

        static HashSet<(Collider2D, Collider2D)> NewContacts() => new HashSet<(Collider2D, Collider2D)>(new PairComparer());

        static void Contact(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.destroyed || !self.gameObject.activeInHierarchy)
                {
                    continue;
                }
                object argument = trigger ? other : new Collision2D(other.gameObject);
                string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
                foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    Send(script, message, argument);
                }
            }
        }

        // Calls a script's own method by name, public or private; an exception is logged and the
        // frame goes on.
        static void Send(MonoBehaviour script, string message, object argument = null)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == (argument == null ? 0 : 1));
                }
                methods[(type, message)] = method;
            }
            if (method == null || script.destroyed)
            {
                return;
            }
            try
            {
                method.Invoke(script, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        /// <summary>Logs an exception thrown by a script to standard error, as the engine does.</summary>
        public static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() ?? "";
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
        }
    }
}
