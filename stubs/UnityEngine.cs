// Stand-in for the Unity engine, which can't run here: only the members that the scripts, the
// start and the tests use. There is no frame loop and no renderer; the start sends the messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // With no frame loop, the routine is run through at once, its waits included.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class WaitForEndOfFrame { }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class GameObject
    {
        // The objects of the loaded scene; SceneManager.LoadScene drops them.
        internal static List<GameObject> scene = new List<GameObject>();
        List<MonoBehaviour> components = new List<MonoBehaviour>();

        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(o => o.tag == tag);
        }
    }

    public class Transform
    {
        public Vector3 position;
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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Toggle
    {
        public bool isOn;
    }

    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
