// Stand-in for UnityEngine's scene objects (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): not Unity's code, only the members that the game's scripts call, done plainly.
// Transforms keep world values only: moving a parent does not move its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => o is not null && o.Alive;

        public override string ToString() => name;

        /// <summary>Destroying nothing does nothing, as in the engine.</summary>
        public static void Destroy(Object obj) => obj?.DestroyNow();

        public static void Destroy(Object obj, float t) => Engine.Later(obj, t, 0, obj.DestroyNow);

        /// <summary>
        /// The object fails the bool test at once; Unity destroys at the end of the current frame.
        /// </summary>
        internal virtual void DestroyNow() => destroyed = true;

        /// <summary>
        /// Unity calls Awake on an active copy during Instantiate and points references inside the
        /// copied hierarchy at the copies. Here Awake waits for the next Frame, and the memberwise
        /// copies still point at the originals.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = Clone(source, null, source.name + "(Clone)");
            return (T)(original is GameObject ? copy : (Object)copy.GetComponent(original.GetType()));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = (copy as GameObject ?? (copy as Component).gameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, string name)
        {
            var copy = new GameObject(name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.parent = parent;
            foreach (var component in source.components.Skip(1))
                copy.components.Add(component.CopyFor(copy));
            foreach (var child in source.transform.children)
                Clone(child.gameObject, copy.transform, child.gameObject.name);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && Alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake here for an active GameObject; this stub waits for the next Frame.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unity reads a name containing '/' as a path through parents; here it must equal the
        /// whole name.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>Calls the method of that name on each MonoBehaviour here, with the value where it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>
        /// Unity calls OnDisable and OnDestroy on the components; this stub calls neither.
        /// </summary>
        internal override void DestroyNow()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            transform.parent = null;
            foreach (var child in transform.children.ToList())
                child.gameObject.DestroyNow();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool Alive => !destroyed && gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public sealed class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

        public Vector3 up => rotation * Vector3.up;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public Transform GetChild(int index) => children[index];

        public int GetChildCount() => children.Count;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: Unity calls OnEnable or OnDisable when it changes, which this stub never
        /// does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        /// <summary>A repeat rate of 0 calls the method once.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Later(this, time, repeatRate, () => Engine.Call(this, methodName, null));

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive GameObject and returns a Coroutine;
        /// this stub starts it and returns nothing.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }
}
