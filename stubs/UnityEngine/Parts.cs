// Stand-in for the rest of the Unity engine that the game's scripts use: time, saved prefs, input,
// scenes, and plain components. What would reach the player's eyes or ears writes a line instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Screen
    {
        /// <summary>
        /// Setting this has no effect here; in Unity, NeverSleep keeps the device screen from
        /// dimming.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>The host sets the touches of each frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>What the bus touched; the host makes one.</summary>
    public class Collision
    {
        public Transform transform;
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            // Only the component's enabled flag is checked here; Unity also refuses, with a
            // warning, to play when the game object is inactive.
            if (enabled)
            {
                Debug.Log("[sound] " + clip?.name);
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
            {
                Debug.Log($"[animator] {gameObject.name}: {name} = {value}");
            }
            // Any name is stored here; Unity's Animator warns and changes nothing when its
            // controller has no parameter of that name.
            bools[name] = value;
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            if (playing != animation)
            {
                Debug.Log($"[animation] {gameObject.name}: {animation}");
            }
            playing = animation;
            // Always true here; Unity's Animation.Play returns false when no clip has that name.
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) => Debug.Log($"[gizmo] line {from} to {to}");
    }

    public static class Application
    {
        public static event Action quitting;

        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

        public static void OpenURL(string url) => Debug.Log("[open] " + url);

        public static void Quit()
        {
            Debug.Log("[quit]");
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    /// <summary>A load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.iOS
{
    // The namespace alone: LevelSelection names it and uses nothing in it.
    internal static class Device
    {
    }
}
