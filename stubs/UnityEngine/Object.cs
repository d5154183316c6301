// A plain stand-in for the Unity engine: objects, game objects, components and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>Copies a GameObject with its components (fields as they are) into the scene as "name(Clone)".</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var component in source.components.Skip(1))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            Engine.Wake(copy);
            return (T)(Object)copy;
        }

        /// <summary>Destroys the object at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Destroy(obj, t);
        }

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.scene.Add(this);
        }

        /// <summary>Only an object that was inactive can wake components when it becomes active.</summary>
        public void SetActive(bool value)
        {
            bool activated = value && !activeSelf;
            activeSelf = value;
            if (activated)
            {
                Engine.WakeAll();
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the components it requires first, as Unity does; a Transform replaces the object's own.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(require.type.IsInstanceOfType))
                {
                    AddComponent(require.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            if (component is Transform)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            Engine.Wake(this);
            return component;
        }

        /// <summary>An active object of the loaded scene with that name.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
        public Vector3 up => rotation * Vector3.up;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class CreateAssetMenu : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
