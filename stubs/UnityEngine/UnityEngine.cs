// A plain stand-in for the Unity engine and its ad service, not a rebuild: only the members that
// the game's scripts and example/ call, so that the scripts build and run in a console.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        readonly GameObject parent;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.Find(c => c is T) as T;
        }

        /// <summary>
        /// Looks on this object first, then on each parent in turn.
        /// </summary>
        public T GetComponentInParent<T>() where T : class
        {
            return GetComponent<T>() ?? parent?.GetComponentInParent<T>();
        }

        /// <summary>
        /// Calls the method of that name, public or private, on each behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>() where T : class
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public record struct Color(float r, float g, float b, float a);

    public static class Random
    {
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool isQuitting;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
        }

        public static void Quit()
        {
            isQuitting = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// The ad service's stand-in: ready by default, as once the service has loaded its ads.
    /// </summary>
    public static class Advertisement
    {
        public static bool isReady = true;

        public static bool IsReady(string placementId)
        {
            return isReady;
        }

        public static void Show(string placementId)
        {
            Console.WriteLine("ad: showing placement " + placementId);
        }
    }
}
