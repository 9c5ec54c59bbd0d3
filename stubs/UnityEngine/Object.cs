// Stand-in for UnityEngine's object model (Object, Component, GameObject, Transform, Camera):
// the members the mod calls, with plain bodies. Not the engine: no scene graph, no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = "";

        /// <summary>
        /// Null is the only false case in this stub. In Unity, a destroyed object also reads as
        /// false.
        /// </summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null);

        /// <summary>Copies a GameObject with its components; references between them point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Clone();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        private readonly List<Component> m_Components = new();
        public bool activeSelf = true;
        /// <summary>
        /// Unity's activeInHierarchy also needs every parent to be active. With no parents here, it
        /// only mirrors activeSelf.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
        }

        /// <summary>
        /// Unlike Unity, adding a component here runs none of its Awake or OnEnable methods.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)m_Components.Find(c => c is T);

        public void SetActive(bool value) => activeSelf = value;

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name);
            copy.m_Components.Clear();
            Dictionary<Object, Object> map = new() { [this] = copy };
            foreach (Component c in m_Components)
            {
                Component clone = c.Copy();
                clone.gameObject = copy;
                copy.m_Components.Add(clone);
                map[c] = clone;
            }
            foreach (Component clone in copy.m_Components)
                for (Type t = clone.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(clone) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(clone, mapped);
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// In Unity, forward is derived from rotation. Here it is a separate field that setting
        /// rotation does not change.
        /// </summary>
        public Vector3 forward = Vector3.forward;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 16f / 9f;

        /// <summary>Viewport point of a camera at its transform looking along forward, y up: (0..1, 0..1) is on screen, z is the depth.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 f = transform.forward.normalized;
            Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
            Vector3 u = Vector3.Cross(f, r);
            Vector3 d = position - transform.position;
            float z = Vector3.Dot(d, f);
            float h = z * MathF.Tan(fieldOfView * MathF.PI / 360f);
            return new Vector3(0.5f + Vector3.Dot(d, r) / (2f * h * aspect), 0.5f + Vector3.Dot(d, u) / (2f * h), z);
        }
    }
}
