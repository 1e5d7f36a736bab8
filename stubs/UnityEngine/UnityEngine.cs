// Plain stand-in for the Unity engine, which can't run here: only the members that the scripts in
// src/, the example and the tests call. It keeps every GameObject in one static list, so boards are
// built and clicked one after another, never in parallel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        static readonly List<GameObject> created = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public string tag;
        public Transform transform { get; } = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            created.Add(this);
        }

        // The object created last with that tag, so an older board's controller is never found.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return created.LastOrDefault(item => item.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name, public or private, on every script of this object.
        public void SendMessage(string methodName)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
            {
                script.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                    ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Transform
    {
        float angleZ;

        public Quaternion rotation => new Quaternion { eulerAngles = new Vector3 { z = angleZ } };

        // Turns in the plane of the board only, the one axis that a 2D board has; the angle is kept in 0..360.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            angleZ = ((angleZ + zAngle) % 360 + 360) % 360;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Vector3
    {
        public float z;
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
