// Stand-in for the Unity engine, which can't run here: only the members the program calls,
// plus the host's side (Input.Press, MonoBehaviour.RunFrame) that the example and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }
    }

    public class Object
    {
        public string name;
        private bool destroyed;

        public static void Destroy(Object obj)
        {
            // This marks the object destroyed at once, so == null turns true immediately; Unity
            // destroys it only after the current frame's updates.
            obj.destroyed = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g != null && g.active).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public readonly Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        // the host's frame: every live MonoBehaviour's Update, oldest first
        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
            Input.down = false;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPositions(Vector3[] newPositions)
        {
            Array.Copy(newPositions, positions, Math.Min(newPositions.Length, positions.Length));
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public class Camera : Component
    {
        public float orthographicSize;

        /// <summary>
        /// Gives the first live camera of any tag, unlike Unity, which returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
        }

        // one unit a pixel: the screen is the scene plane
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down;

        public static bool GetMouseButtonDown(int button)
        {
            return down && button == 0;
        }

        // the host's side: the button goes down at position for the next frame
        public static void Press(Vector3 position)
        {
            mousePosition = position;
            down = true;
        }
    }
}
