// Stand-in for the Unity engine's object model (game objects, their components, the scripts' base
// class) and for UnityEngine.UI. Nothing is drawn; the host reads the state back.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        // Translate and Rotate work in the object's own space, as Unity's do by default.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => rotation = (rotation * Quaternion.Euler(eulers)).normalized;

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position)
                rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects
            .Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// The ray keeps the screen point itself as its origin, unlike Unity, which projects the
        /// point through the camera into the scene.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
    }

    // The collider is a rectangle of the screen: a tap inside it hits the object.
    public class Collider : Behaviour
    {
        public Rect rect;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit
            {
                collider = Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>())
                    .FirstOrDefault(c => c != null && c.enabled && c.rect.Contains(ray.origin))
            };
            return hitInfo.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Animation : Component
    {
        public string playing;

        /// <summary>
        /// Play always records the name and returns true, even for a clip the object lacks, where
        /// Unity returns false.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void Stop(string name)
        {
            if (playing == name)
                playing = null;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Play only sets the flag and nothing clears it, so isPlaying stays true, unlike Unity,
        /// where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        /// <summary>
        /// The rect transform is a separate object with no game object, unlike Unity, where it is
        /// the object's own RectTransform.
        /// </summary>
        public RectTransform rectTransform = new RectTransform();
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
    }

    public class Scrollbar : Behaviour
    {
        float value;

        public float size
        {
            get => value;
            set => this.value = Mathf.Clamp01(value);
        }
    }
}
