// Stand-in of the Unity engine (not Unity's code): time, input, log, files, JSON, particles, sprites,
// animators, scenes and buttons, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // One frame is 1/60 s.
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { LeftArrow, RightArrow, Escape, O, P, L, Space }

    // Held now; pressed this frame; released this frame.
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static bool mouse, mouseBefore;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseBefore && !mouse;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application
    {
        static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Game");

        // Made on first use; the host or a test may point it elsewhere.
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(folder); return folder; }
            set => folder = value;
        }

        public static void Quit() => Engine.quit = true;
    }

    // Public fields, handed on to System.Text.Json; the object is made without its constructor.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);

        public static T FromJson<T>(string json)
        {
            try
            {
                using JsonDocument document = JsonDocument.Parse(json);
                object result = RuntimeHelpers.GetUninitializedObject(typeof(T));
                foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (document.RootElement.TryGetProperty(field.Name, out JsonElement value))
                        field.SetValue(result, value.Deserialize(field.FieldType, fields));
                return (T)result;
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        // A handle: setting enabled on a copy changes the system.
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) => this.system = system;

            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public class SpriteRenderer : Behaviour { }

    // The host gives it a clip of named events; each frame its time moves by deltaTime * speed and
    // every event passed calls that method on the object's scripts.
    public class Animator : Behaviour
    {
        float time;

        public float speed { get; set; } = 1;

        public readonly List<(float time, string method)> events = new List<(float time, string method)>();

        internal void Step()
        {
            float from = time;
            time += Time.deltaTime * speed;
            foreach ((float at, string method) in events)
                if (from < at && at <= time)
                    Engine.Send(gameObject, method);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // A load happens at the end of the frame (Engine).
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.nextScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        // For the host: the method a click calls.
        public Action onClick;

        public void Click()
        {
            if (interactable)
                onClick?.Invoke();
        }
    }
}
