// A plain stand-in for the Unity engine: the frame loop, scenes, time, input, preferences and logging.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Not a Unity API: what the host drives. It registers a builder for each scene, loads the first
    /// scene and runs frames one at a time.
    /// </summary>
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string pendingScene;
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static int frame;

        // Every object of the loaded scene goes and the scene registered under that name is built.
        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
            ignored.Clear();
            pendingScene = null;
            scene = name;
            scenes[name]();
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GameObject[] live = objects.ToArray();
            foreach (MonoBehaviour m in Behaviours(live).Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (MonoBehaviour m in Behaviours(live).Where(m => m.started))
            {
                Call(m, "Update");
            }
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (objects.Contains(invoke.owner.gameObject))
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.frame != frame).ToList())
            {
                c.frame = frame;
                if (!objects.Contains(c.owner.gameObject) || !c.Step())
                {
                    coroutines.Remove(c);
                }
            }
            Collide();
            foreach (GameObject g in destroyed)
            {
                Remove(g);
            }
            destroyed.Clear();
            Input.down = false;
            AsyncOperation ready = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (pendingScene != null || ready != null)
            {
                Load(pendingScene ?? ready.scene);
            }
        }

        // Active objects are checked as the loop reaches them, so one turned off earlier in the frame is skipped.
        private static IEnumerable<MonoBehaviour> Behaviours(GameObject[] live)
        {
            return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }

        // As in Unity, an exception in a script is printed and the frame goes on.
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
                return null;
            }
        }

        // Sends OnCollisionEnter to both objects of each pair of active colliders that starts to overlap.
        private static void Collide()
        {
            List<Collider> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    var pair = (all[i], all[j]);
                    if (all[i].Touches(all[j]) && !ignored.Contains(pair))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            Send(all[i].gameObject, all[j].gameObject);
                            Send(all[j].gameObject, all[i].gameObject);
                        }
                    }
                }
            }
            touching = now;
        }

        private static void Send(GameObject to, GameObject other)
        {
            foreach (MonoBehaviour m in to.components.OfType<MonoBehaviour>().ToList())
            {
                Call(m, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }

        private static void Remove(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            g.transform.SetParent(null);
            objects.Remove(g);
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string scene;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        // Not a Unity API: the host's touch at a screen pixel, seen during the next frame.
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            down = true;
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();

        // A 1080x1920 portrait screen, pixel (0,0) bottom-left, showing world x -4.5..4.5 and y -8..8;
        // z is the depth from the camera at z -11.5.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x / 1080 * 9 - 4.5f, position.y / 1920 * 16 - 8, position.z - 11.5f);
        }
    }

    public static class Application
    {
        // Not a Unity API: tells the host to end.
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        // The max is exclusive.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The switch happens at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        // Done at the end of the first frame in which allowSceneActivation is true; dropped when another scene loads first.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
