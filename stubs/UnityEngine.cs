// Stand-in for the Unity engine (UnityEngine), which can't be had here: the scene's objects, their
// components and coroutines, the few value types and the Resources and PlayerPrefs stores that the
// scripts call. Host.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation, parent);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            // The copy is an empty object with only a name and a transform, unlike Unity, which
            // clones the original's components and children.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // Removes the object at once, so childCount drops immediately, unlike Unity, which
            // destroys it after the current Update loop.
            Host.objects.Remove(obj);
            obj.transform.parent = null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.Find(obj => obj.tag == tag && obj.activeSelf);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.routines.RemoveAll(r => r.body == routine);
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            // Angles are kept as given, unlike Unity, whose eulerAngles come back in the range 0
            // to 360, so -45 would read 315.
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color(1, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            // Prints up to three decimals with trailing zeros dropped, RGBA(1, 1, 1, 1), unlike
            // Unity's fixed three decimals, RGBA(1.000, 1.000, 1.000, 1.000).
            return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// The file at that path, any extension, under the Resources folder beside the program;
        /// null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0)
            {
                return null;
            }
            return new T { name = Path.GetFileName(file) };
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this process only, unlike Unity, which saves them across runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }
}
