// A plain stand-in for Unity's engine, not the engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// The scene is one static set of the GameObjects made; SendMessage plays the engine's calls (Start, LateUpdate).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        //Every object of the scene of that type (GameObjects or components), in an array of that element type
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject gameObject in GameObject.scene)
            {
                if (type.IsInstanceOfType(gameObject)) found.Add(gameObject);
                foreach (Component component in gameObject.components)
                    if (type.IsInstanceOfType(component)) found.Add(component);
            }

            Object[] objects = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(objects);
            return objects;
        }

        //Takes a GameObject and its children out of the scene and out of their parent at once
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null) return;

            for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
                Destroy(gameObject.transform.GetChild(i).gameObject);
            gameObject.transform.parent = null;
            GameObject.scene.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public int layer = 0;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        //T may be an interface
        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        //Calls the method of that name, public or private, on each MonoBehaviour of this object
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) : null;
                if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        public static GameObject Find(string name)
        {
            return scene.Find(gameObject => gameObject.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.Find(gameObject => gameObject.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled; } }
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
