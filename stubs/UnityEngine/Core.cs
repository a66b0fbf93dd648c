// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Scene scene;
        private bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene = SceneManager.building ?? SceneManager.active;
            Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(t);
            if (scene != null)
                scene.roots.Add(this);
            foreach (Type type in components)
                if (type != typeof(RectTransform) && type != typeof(Transform))
                    AddComponent(type);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { active = value; }

        private void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// Unity's GameObject.Find also treats '/' in the name as a hierarchy path; here the whole
        /// string must equal one object's name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (Scene s in SceneManager.loaded)
                foreach (GameObject root in s.roots)
                {
                    GameObject found = FindActive(root, name);
                    if (found != null)
                        return found;
                }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf)
                return null;
            if (go.name == name)
                return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        private GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
        public Transform transform { get { return owner.transform; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The yielded value is never looked at, so each yield waits exactly one frame; Unity
            // instead honours waits such as WaitForSeconds.
            if (routine.MoveNext())
                coroutines.Add(routine);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public void SetParent(Transform p)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else if (gameObject.scene != null)
                gameObject.scene.roots.Remove(gameObject);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            else if (gameObject.scene != null)
                gameObject.scene.roots.Add(gameObject);
            position = worldPosition;
            rotation = worldRotation;
        }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n)
        {
            foreach (Transform child in children)
                if (child.name == n)
                    return child;
            return null;
        }

        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }
    }

    public struct Rect
    {
        public float width, height;
        /// <summary>
        /// x and y are dropped here, unlike Unity's Rect, which keeps them.
        /// </summary>
        public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Always sizeDelta from the origin here; in Unity the rect also depends on anchors and
        /// pivot.
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
    }
}
