// A stand-in for the Unity engine: the scene's objects and components, and the engine's part
// that a scene file and the player loop would do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static Object FindObjectOfType(Type type) {
            // Only the object's own active flag counts here; Unity skips objects that are inactive
            // in the hierarchy, so this stub finds a child of an inactive parent and Unity does
            // not.
            return Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.Components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; private set; }
        public string tag { get; set; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) {
            // Only the flag changes here, whereas Unity also calls OnEnable or OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            if (component is Transform newTransform) {
                Components.Remove(transform);
                transform = newTransform;
            }
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return Components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag) {
            return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            // Inactive children are included here, unlike Unity, whose GetComponentsInChildren
            // without arguments skips them.
            return SelfAndChildren(transform).SelectMany(t => t.gameObject.Components.OfType<T>()).ToArray();
        }

        private static IEnumerable<Transform> SelfAndChildren(Transform transform) {
            return new[] { transform }.Concat(transform.Children.SelectMany(SelfAndChildren));
        }
    }

    public class MonoBehaviour : Component {
    }

    public class Transform : Component {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition { get; set; }

        public Vector3 position {
            // The parent's position is simply added, unlike Unity, which also applies the parent's
            // rotation and scale.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent {
            get { return _parent; }
            set {
                _parent?.Children.Remove(this);
                _parent = value;
                _parent?.Children.Add(this);
            }
        }
    }

    public class RectTransform : Transform {
        public Vector2 anchoredPosition { get; set; }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// What the engine does for a loaded scene: sets serialized fields, then runs frames.
    /// </summary>
    public static class Engine {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> _awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> _started = new HashSet<MonoBehaviour>();

        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (var behaviour in ActiveBehaviours().Where(b => _awoken.Add(b)))
                Call(behaviour, "Awake");
            foreach (var behaviour in ActiveBehaviours().Where(b => _awoken.Contains(b) && _started.Add(b)))
                Call(behaviour, "Start");
            foreach (var behaviour in ActiveBehaviours().Where(_started.Contains))
                Call(behaviour, "Update");
        }

        public static void SetField(Component component, string field, object value) {
            var info = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            info.SetValue(component, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, value) : value);
        }

        public static void Clear() {
            Objects.Clear();
            _awoken.Clear();
            _started.Clear();
        }

        private static IEnumerable<MonoBehaviour> ActiveBehaviours() {
            return Objects.ToArray().SelectMany(o => o.Components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.activeSelf);
        }

        private static void Call(MonoBehaviour behaviour, string method) {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
