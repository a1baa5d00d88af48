// Stand-in for the game engine's object model (UnityEngine): objects, components, transforms and
// behaviours, as far as the scripts in src/ call them. It is no engine; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // Null or destroyed objects count as false in a condition.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // As in the engine, the object goes at the end of the frame.
        public static void Destroy(Object o)
        {
            if (o) Engine.doomed.Add(o);
        }

        /// <summary>
        /// Copies only the object's own components, field by field and shallowly, with no child
        /// objects; Unity's Instantiate copies the whole hierarchy, children included.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer, active = source.active };
            foreach (Component part in source.components.Where(p => !(p is Transform)))
            {
                var clone = (Component)part.MemberwiseClone();
                if (clone is Behaviour behaviour) behaviour.started = false;
                copy.AddComponent(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent(new Transform());
            Engine.objects.Add(this);
        }

        // The host adds components with their inspector values already set.
        public T AddComponent<T>(T part) where T : Component
        {
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component[] GetComponents() => components.ToArray();

        // Active itself and under active parents.
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Animation animation => GetComponent<Animation>();
        public GUIText guiText => GetComponent<GUIText>();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        // Runs the routine up to its first yield now; the frame loop steps it on.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Quaternion worldRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Stored but never applied: unlike in Unity, a parent's scale here neither sizes nor moves
        /// its children.
        /// </summary>
        public Vector3 localScale = Vector3.one;

        // Children keep their place relative to the parent when it moves or turns.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += delta;
            }
        }

        public Quaternion rotation
        {
            get => worldRotation;
            set
            {
                Quaternion turn = value * Quaternion.Inverse(worldRotation);
                worldRotation = value;
                foreach (Transform child in children)
                {
                    child.position = worldPosition + turn * (child.position - worldPosition);
                    child.rotation = turn * child.rotation;
                }
            }
        }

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

        /// <summary>
        /// Matches only a direct child by exact name; Unity's Transform.Find also takes a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
