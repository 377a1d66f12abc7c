// Stand-in of the game engine, not the engine: objects, components, transforms and copies,
// with only the members that src/ and its scene call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject into the scene as "name(Clone)", with a copy of each component.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            if (source == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components)
            {
                var clone = c.CopyTo(copy);
                if (clone is Renderer r)
                    r.material = new Material { color = r.material.color };
            }
            return copy as T;
        }

        /// <summary>Takes effect at the end of the frame, for the object and its children.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
                Engine.dying.Add(g);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            var before = Engine.scene.Where(g => g.activeInHierarchy).ToList();
            active = value;
            foreach (var g in Engine.scene.Where(g => g.activeInHierarchy && !before.Contains(g)).ToList())
                foreach (var c in g.components.Where(c => c.awake).ToList())
                    Engine.Send(c, "OnEnable");
            Engine.Stop(r => !r.invoke && !r.owner.gameObject.activeInHierarchy);
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awake, started;

        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            c.awake = c.started = false;
            g.components.Add(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, false);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        public void Invoke(string methodName, float time) => Engine.Start(this, Later(methodName, time), true);

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum Space { World, Self }

    /// <summary>A child's position and rotation are kept relative to its parent.</summary>
    public class Transform
    {
        public GameObject gameObject { get; internal set; }
        Vector3 local;
        Quaternion localRotation = Quaternion.identity;
        Transform up;

        public Transform parent
        {
            get => up;
            set { var p = position; var r = rotation; up = value; position = p; rotation = r; }
        }

        public Vector3 position
        {
            get => up == null ? local : up.position + up.rotation * local;
            set => local = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
