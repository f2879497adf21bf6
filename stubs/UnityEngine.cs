// Stand-in for the Unity engine: the members that src/ and the example call, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector2 { public static Vector2 zero; }

    public struct Quaternion { public Quaternion(float x, float y, float z, float w) { } }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3? position = null, Quaternion rotation = default)
        {
            GameObject copy = new GameObject(original.tag, original.components.Select(c => (Component) c.MemberwiseClone()).ToArray()) { transform = (Transform) original.transform.MemberwiseClone() };
            copy.transform.position = position ?? copy.transform.position;
            SceneManager.objects.Add(copy);
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at once in this stub, while Unity destroys it only after the
        /// current update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new();
        public Component[] components;

        public GameObject(string tag, params Component[] components)
        {
            this.tag = tag;
            this.components = components;
            foreach (Component component in components) component.gameObject = this;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// An undefined tag gives an empty array in this stub, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.Where(o => o.tag == tag).ToArray();

        public void SendMessage(string methodName, params object[] value)
        {
            foreach (Component component in components) component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Object
    {
        public Vector3 position, localScale;
        /// <summary>
        /// The empty body leaves the transform unchanged, while Unity rotates it.
        /// </summary>
        public void Rotate(float x, float y, float z) { }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Camera : Component
    {
        public float orthographicSize = 5, aspect = 16f / 9;
        /// <summary>
        /// Throws when no object is tagged MainCamera, while Unity returns null.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public static class Random
    {
        static System.Random random = new();
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static HashSet<string> keysDown = new();
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class Screen
    {
        public static int width = 1920;
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }

    public class Button
    {
        public ButtonClickedEvent onClick = new();
        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Func<GameObject[]>> scenes = new();
        public static List<GameObject> objects = new();
        static HashSet<GameObject> started = new();

        /// <summary>
        /// The scene is replaced at once in this stub, while Unity finishes loading it in the next
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName) => objects = scenes[sceneName]().ToList();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            GameObject[] live = objects.ToArray();
            foreach (GameObject o in live) if (started.Add(o)) o.SendMessage("Start");
            foreach (GameObject o in live) if (objects.Contains(o)) o.SendMessage("Update");
            Input.keysDown.Clear();
        }
    }
}
