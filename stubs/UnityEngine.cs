// A plain stand-in for the Unity engine, which does not run here: its objects, components, player
// loop, input, time, cursor, console and animator, with only the members the game and its host call.
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// The engine's own part that the host drives: the scene's objects and one frame of the player loop.
    /// </summary>
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        static List<(GameObject go, float due)> destroys = new List<(GameObject, float)>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Empties the scene and sets time, input and cursor back, as a new play session does.
        /// </summary>
        public static void Reset() {
            objects.Clear();
            destroys.Clear();
            started.Clear();
            quit = false;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            // Twice, so that no key was held the frame before either.
            Input.Set(new string[0], new Dictionary<string, float>());
            Input.Set(new string[0], new Dictionary<string, float>());
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        /// <summary>
        /// Runs one frame: Start, FixedUpdate and Update of active objects' scripts, the animators,
        /// then the destroys that fell due.
        /// </summary>
        public static void Frame() {
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (string step in new[] { "Start", "FixedUpdate", "Update" }) {
                foreach (MonoBehaviour script in scripts) {
                    if (script.destroyed || !script.gameObject.activeInHierarchy || step == "Start" && !started.Add(script)) {
                        continue;
                    }
                    script.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
                }
            }
            foreach (Animator animator in objects.SelectMany(o => o.components).OfType<Animator>().ToList()) {
                animator.Tick();
            }
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) {
                destroys.Remove(d);
                Remove(d.go);
            }
        }

        internal static void Destroy(GameObject go, float t) {
            destroys.Add((go, Time.time + t));
        }

        static void Remove(GameObject go) {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.children.ToList().ForEach(c => Remove(c.gameObject));
            go.transform.parent = null;
        }
    }

    public class Object {
        public string name;
        internal bool destroyed;

        public override string ToString() => name;

        /// <summary>
        /// A destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Copies the object's GameObject with its children and components into the scene, with
        /// references inside the copy pointed at the copy's own objects.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            var map = new Dictionary<Object, Object>();
            Copy(original as GameObject ?? (original as Component).gameObject, null, map);
            foreach (Component copy in map.Values.OfType<MonoBehaviour>()) {
                for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType) {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (field.GetValue(copy) is Object value && map.TryGetValue(value, out Object own)) {
                            field.SetValue(copy, own);
                        }
                    }
                }
            }
            return (T)map[original];
        }

        static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Skip(1)) {
                var copy = (Component)component.MemberwiseClone();
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children) {
                Copy(child.gameObject, go.transform, map);
            }
        }

        /// <summary>
        /// Removes the object at the end of this frame, or t seconds of game time later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) {
            Engine.Destroy(obj as GameObject, t);
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() {
            T found = GetComponent<T>();
            return found != null ? found : transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent {
            get => _parent;
            set {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// World position; the parents' scale is left out.
        /// </summary>
        public Vector3 position {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) {
            position += rotation * translation;
        }

        /// <summary>
        /// Turns forward toward the target, keeping up toward world up.
        /// </summary>
        public void LookAt(Transform target) {
            Vector3 to = target.position - position;
            rotation = Quaternion.Euler(-MathF.Asin(to.y / to.magnitude) * Mathf.Rad2Deg, MathF.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class Camera : Component {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();
    }

    /// <summary>
    /// Stands in for the animation system and its controller: while the bool stateBool is on, the
    /// animator is in one of stateList, the next each time it comes on; else in the state last played.
    /// </summary>
    public class Animator : Component {
        public float speed = 1;
        public string stateBool = "";
        public string[] stateList;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        string asked = "", state = "";
        bool wasOn;
        int turn = -1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetInteger(string name, int value) => ints[name] = value;
        public void Play(string stateName) => asked = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(state);

        internal void Tick() {
            bool on = bools.GetValueOrDefault(stateBool);
            if (on && !wasOn) {
                turn++;
            }
            wasOn = on;
            state = on ? stateList[turn % stateList.Length] : asked;
        }
    }

    public struct AnimatorStateInfo {
        string state;
        public AnimatorStateInfo(string state) => this.state = state;
        public bool IsName(string name) => name == state;
    }

    public enum KeyCode { BackQuote, Escape, E, X, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    /// <summary>
    /// Input over the keys, buttons and axes that the host sets for each frame.
    /// </summary>
    public static class Input {
        static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
        static Dictionary<string, float> axes;

        public static void Set(IEnumerable<string> keysAndButtons, Dictionary<string, float> axisValues) {
            last = held;
            held = new HashSet<string>(keysAndButtons);
            axes = axisValues;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !last.Contains(key.ToString());
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time {
        public static float timeScale = 1;
        public static float time;
        public static int frameCount;
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message, Object context) => Console.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end) => Console.WriteLine($"DrawLine {start} {end}");
    }

    public static class Application {
        public static void Quit() => Engine.quit = true;
    }

    public class SerializeField : Attribute { }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }
}
