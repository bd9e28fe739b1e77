// A plain stand-in for the Unity engine, written from this project's calls; not Unity's code.
// It holds only the members that the scripts in src/ call, each doing for those calls what Unity
// does. Nothing of physics, rendering or audio is simulated: Host.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy of a GameObject, its components copied field by field, put into the scene at that pose.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var part in source.components.Where(c => c is not Transform))
            {
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>At the end of the frame the object and its children leave the scene.</summary>
        public static void Destroy(Object obj) => Host.Destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Host.Routine { Owner = this, Body = routine };
            Host.Routines.Add(coroutine);
            Host.Step(coroutine);
        }

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.AnyMember).Invoke(this, null));

        public void StopCoroutine(IEnumerator routine) => Host.Routines.RemoveAll(r => r.Body == routine);

        public static void print(object message) => System.Console.WriteLine(message);
    }

    /// <summary>Position and rotation; a child moves and turns with its parent. No scale.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the world pose.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (worldPosition, worldRotation) = (position, rotation);
                parentTransform = value;
                (position, rotation) = (worldPosition, worldRotation);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>Turns in local space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>Points the forward axis (z) at the target, keeping world up.</summary>
        public void LookAt(Transform target)
        {
            var direction = (target.position - position).Numeric;
            direction = System.Numerics.Vector3.Normalize(direction);
            float degrees = 180f / System.MathF.PI;
            rotation = Quaternion.Euler(new Vector3(-System.MathF.Asin(direction.Y) * degrees, System.MathF.Atan2(direction.X, direction.Z) * degrees, 0f));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        /// <summary>An impulse: the force over the mass is added to the velocity at once.</summary>
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity = velocity + new Vector3(x / mass, y / mass, z / mass);
    }

    public class Collider : Component
    {
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;

        public void Play() => Host.Played.Add((this, pitch));
    }

    public class ParticleSystem : Component
    {
        public void Play() => Host.Played.Add((this, 0f));
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects are gone and the named scene is built.</summary>
        public static void LoadScene(string sceneName) => Host.SceneToLoad = sceneName;
    }
}
