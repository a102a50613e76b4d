// A plain stand-in for the Unity engine, with only the members that this project calls. It has no
// physics simulation, drawing, sound or asset loading: where the engine would show or play
// something, it prints one line. example/ does the rest of the host's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            Console.WriteLine("The game quits");
            quitRequested = true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float NegativeInfinity = float.NegativeInfinity;

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180)
            {
                delta -= 360;
            }
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct LayerMask
    {
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag and prints; Unity also sends OnEnable or OnDisable, and
            // there activeSelf cannot be written directly.
            activeSelf = value;
            Console.WriteLine(name + " active: " + value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        public List<Component> GetComponents()
        {
            return components;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody2D : Component
    {
        public float rotation;
        public Vector2 velocity;

        public void MoveRotation(float angle)
        {
            // The angle is set at once in this stub, while Unity's MoveRotation moves the body
            // there during the next physics step.
            rotation = angle;
        }
    }

    public class Collider2D : Component
    {
        public Vector2 size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point, int layerMask, float minDepth, float maxDepth)
        {
            foreach (GameObject o in SceneManager.objects)
            {
                Collider2D collider = o.GetComponent<Collider2D>();
                Vector3 p = o.transform.position;
                // Unlike Unity, which tests each collider's real shape, this stub tests an
                // axis-aligned box of the given size centred on the object's position, ignoring
                // rotation, and returns the first match in scene order.
                if (collider != null && o.activeSelf && (layerMask & 1 << o.layer) != 0 && p.z >= minDepth && p.z <= maxDepth
                    && Math.Abs(point.x - p.x) <= collider.size.x / 2 && Math.Abs(point.y - p.y) <= collider.size.y / 2)
                {
                    return collider;
                }
            }
            return null;
        }

        // src/ casts only with Vector2.zero, which tests the point under origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D { collider = OverlapPoint(origin, layerMask, Mathf.NegativeInfinity, Mathf.Infinity) };
        }
    }

    public static class Input
    {
        public static bool buttonDown, buttonUp;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && buttonUp;
        }
    }

    public class Camera : Component
    {
        public static Camera main => SceneManager.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // This stub only adds the camera's position, so screen units equal world units; Unity
            // maps pixels through the camera's projection.
            return new Vector3(transform.position.x + position.x, transform.position.y + position.y, transform.position.z + position.z);
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine(gameObject.name + " trigger " + name);
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(gameObject.name + " plays " + clip?.name);
        }

        public void Stop()
        {
            Console.WriteLine(gameObject.name + " stops " + clip?.name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static readonly string[] scenesInBuild = { "Menu", "Level 1", "Level 2", "Level 3" };
        public static readonly List<GameObject> objects = new List<GameObject>();
        static int active;
        static int pending = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // A name not in scenesInBuild gives -1 here, which loads nothing and cancels a pending
            // load, where Unity reports an error.
            LoadScene(Array.IndexOf(scenesInBuild, sceneName), mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            pending = sceneBuildIndex;
        }

        // The host calls this at the end of each frame: a pending load replaces the scene's objects,
        // and the host then builds the returned scene. -1 means no load.
        public static int EndFrame()
        {
            if (pending < 0)
            {
                return -1;
            }
            active = pending;
            pending = -1;
            objects.Clear();
            return active;
        }
    }
}
