// Stand-in for the game engine (UnityEngine), which can't be had here: the components, settings,
// time, input and saved values that the game's scripts use, plainly. Art and sound are blank:
// a Renderer only has bounds, an AudioSource only knows whether it plays. The host sets the
// Inspector values, an Animator's events, the input of a frame and BoxCollider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class Animator : Component
    {
        /// <summary>The animation event that a bool fires when it turns true: bool → method.</summary>
        public readonly Dictionary<string, string> eventos = new Dictionary<string, string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool antes);
            bools[name] = value;
            if (value && !antes && gameObject.activeInHierarchy && eventos.TryGetValue(name, out var metodo))
                Motor.Enviar(gameObject, metodo);
        }
    }

    public class Camera : Component
    {
        public float farClipPlane = 1000;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static Color fogColor;
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<int, float> globais = new Dictionary<int, float>();

        public static int PropertyToID(string name) => ids.TryGetValue(name, out int id) ? id : ids[name] = ids.Count + 1;
        public static void SetGlobalFloat(int nameID, float value) => globais[nameID] = value;
        public static float GetGlobalFloat(int nameID) => globais[nameID];
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class ExecuteInEditMode : Attribute { }

    public static class Time
    {
        /// <summary>Scaled game time: a frame is 0.02 s times timeScale.</summary>
        public static float time => (float)Motor.tempo;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Space, Equals, Alpha0, I, KeypadPlus, UpArrow, DownArrow, RightArrow, LeftArrow }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host fed for one frame: keys held and pressed, and touches.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        public static readonly List<Touch> toques = new List<Touch>();

        public static bool GetKey(KeyCode key) => teclas.Contains(key);
        public static bool GetKeyDown(KeyCode key) => teclas.Contains(key);
        public static int touchCount => toques.Count;
        public static Touch GetTouch(int index) => toques[index];
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    /// <summary>Kept in memory for the run; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static int GetInt(string key) => valores.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => valores.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => valores[key] = value;
        public static void SetFloat(string key, float value) => valores[key] = value;
        public static void DeleteKey(string key) => valores.Remove(key);
        public static void DeleteAll() => valores.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }
}
