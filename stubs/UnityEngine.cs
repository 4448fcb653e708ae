// Stand-in for the few Unity engine members that the game's scripts and the example call.
// Unity is the host that loads these scripts and can't be had here; this is not the engine.
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class GameObject
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            // Inactive objects are found too, unlike Unity's FindWithTag, which returns only
            // active ones.
            return scene.Find(o => o.tag == tag);
        }

        public static void NewScene()
        {
            scene.Clear();
        }

        public static void Frame()
        {
            // Calls Update on components of inactive objects as well and never calls Start, unlike
            // Unity.
            foreach (GameObject o in scene.ToArray())
                foreach (Component c in o.components.ToArray())
                    Call(c, "Update");
        }

        static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
