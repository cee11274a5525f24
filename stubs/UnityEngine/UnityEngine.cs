// Stand-in for Unity, the engine that hosts the scripts in src/: no rendering, physics, Inspector or
// devices, only the members that the scripts and the example call. The host drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        private readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones included, on every component while the
        // object is active in the hierarchy; the value is passed when the method takes one.
        public void SendMessage(string methodName, object value = null) {
            if (!activeInHierarchy) {
                return;
            }
            foreach (var component in components.ToArray()) {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component {
        private readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform value) {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }

        // Throws when there is no such child.
        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component { }

    public class Collider : Component { }

    public static class Time {
        // Set by the host.
        public static float timeSinceLevelLoad;
    }

    public static class Input {
        // The names of the keys that the host holds down.
        public static readonly HashSet<string> heldKeys = new HashSet<string>();

        public static bool GetKey(string name) => heldKeys.Contains(name);
    }

    public static class Application {
        public static event Action quitting;

        // As in the editor, quitting only raises the event.
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class PropertyAttribute : Attribute {
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute {
        public SpaceAttribute(float height) { }
    }

    public class HeaderAttribute : PropertyAttribute {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : PropertyAttribute {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : PropertyAttribute {
        public RangeAttribute(float min, float max) { }
    }

    public class TextAreaAttribute : PropertyAttribute {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}
