// Stand-in for the Unity engine (a plain stand-in, not the engine): blank objects with names,
// a transform hierarchy, components whose Awake is called, and asset bundles read from a list of
// asset names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds by name.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Makes a copy named NAME(Clone), as a child of parent when one is given.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            parent?.children.Add(copy.transform);
            return copy;
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        /// <summary>
        /// Creates the component and calls its Awake, private or public, as the engine does.
        /// </summary>
        public MonoBehaviour AddComponent(Type componentType)
        {
            MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(componentType, true);
            componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
            return component;
        }
    }

    public class Transform
    {
        public GameObject gameObject;
        public Vector3 localPosition;
        internal List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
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

        public override string ToString()
        {
            return $"({x}, {y}, {z})";
        }
    }

    /// <summary>
    /// A bundle read from a text of asset names, one a line; a line starting with # is passed over.
    /// </summary>
    public class AssetBundle
    {
        private readonly HashSet<string> names = new HashSet<string>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    {
                        bundle.names.Add(line.Trim());
                    }
                }
            }
            return bundle;
        }

        /// <summary>
        /// Gives a blank object of that name for a name the bundle lists, and null for any other.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            return names.Contains(name) ? new GameObject(name) as T : null;
        }
    }
}
