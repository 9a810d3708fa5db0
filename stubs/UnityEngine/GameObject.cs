// A plain stand-in for the Unity engine, which cannot be had here: only the members that the game's
// scripts call. A GameObject holds its components and an active flag; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject == null ? null : gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    /// <summary>A scene object: a name, an active flag and the components added to it.</summary>
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }

        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>The first component of type T, or null.</summary>
        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first camera made; the one a tile map draws through.</summary>
        public static Camera main { get; private set; }

        public Camera() { if (main == null) main = this; }

        public float orthographicSize { get; set; } = 5f;
    }

    /// <summary>A picture; here only its name tells what it shows.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A text file handed in by the inspector.</summary>
    public class TextAsset : Object
    {
        public string text { get; set; } = "";

        public TextAsset(string text) { this.text = text; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
