// Stand-in for the Unity engine's player loop and its services (time, input, GUI, scene loading,
// logging, web requests). A host registers the scenes and runs the frames; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Log = new List<string>();
        public static string Scene;
        public static bool quitting;
        internal static string pendingScene;
        static float fixedTime;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
            public int frame;
        }

        // Destroys every object of the scene, with its coroutines, and builds the named one.
        public static void LoadScene(string name)
        {
            Objects = new List<GameObject>();
            routines.Clear();
            Scene = name;
            Debug.Log("Scene loaded: " + name);
            Scenes[name]();
        }

        // Runs one frame; returns how many fixed steps it took.
        public static int Frame()
        {
            Time.frameCount++;
            Time.time += FrameTime;
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeSelf && b.enabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            int steps = 0;
            Time.deltaTime = Time.fixedDeltaTime;
            for (; fixedTime <= Time.time; fixedTime += Time.fixedDeltaTime, steps++)
                foreach (var b in Behaviours())
                    Call(b, "FixedUpdate");
            Time.deltaTime = FrameTime;
            foreach (var b in Behaviours())
                Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeSelf)
                    routines.Remove(r);
                else if (r.frame < Time.frameCount && Time.time >= r.wakeAt)
                    Step(r);
            }
            // OnGUI runs once for the layout and once for the repaint; what is drawn is the repaint's.
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current = new Event { type = type };
                GUI.drawn = new List<string>();
                foreach (var b in Behaviours())
                    Call(b, "OnGUI");
            }
            GUI.click = null;
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
            return steps;
        }

        static List<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Calls a script's own Start, Update, FixedUpdate or OnGUI, as Unity finds them by name.
        static void Call(MonoBehaviour b, string name)
        {
            if (!b.started || !b.enabled || !b.gameObject.activeSelf)
                return;
            if (!callbacks.TryGetValue((b.GetType(), name), out MethodInfo method))
                callbacks[(b.GetType(), name)] = method = b.GetType().GetMethod(name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, b.GetType().Name + "." + name);
            }
        }

        static void LogException(Exception e, string where) =>
            Debug.Log($"{e.GetType().Name} in {where}: {e.Message}");

        // As in Unity, a behaviour made with new belongs to no object and can't run a coroutine.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (owner.gameObject == null)
                throw new NullReferenceException();
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        // Runs a coroutine to its next yield. A WWW is waited for here, so the coroutine
        // resumes on the next frame with the answer in.
        static void Step(Routine r)
        {
            r.frame = Time.frameCount;
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
                r.wakeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
                (r.body.Current as WWW)?.done.Wait();
            }
            catch (Exception e)
            {
                routines.Remove(r);
                LogException(e, "a coroutine of " + r.owner.GetType().Name);
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = Engine.FrameTime;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public enum KeyCode
    {
        Escape,
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    // The host sets what is held; a press or release shows for the one frame it happens in.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        static bool mouseHeldBefore;
        static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseHeldBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !keys.Contains(key) && keysBefore.Contains(key);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        // No keyboard axis is pressed here.
        public static float GetAxis(string axisName) => 0;

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
            keysBefore = new HashSet<KeyCode>(keys);
        }
    }

    // Immediate-mode GUI: what is drawn in a frame is kept for the host, and a button answers true
    // in the frame the host clicks its label.
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static List<string> drawn = new List<string>();
        public static string click;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            drawn.Add("[" + text + "]");
            func(id);
            return clientRect;
        }

        public static void Label(Rect position, string text) => drawn.Add(text);

        public static bool Button(Rect position, string text)
        {
            drawn.Add("<" + text + ">");
            if (click != text)
                return false;
            click = null;
            return true;
        }
    }

    public enum EventType
    {
        Layout,
        Repaint,
    }

    public class Event
    {
        public static Event current;
        public EventType type;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) => Engine.pendingScene = name;

        public static void Quit()
        {
            Engine.quitting = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log.Add(message?.ToString() ?? "Null");
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Sends the request for real. WWW_HOST (host:port) sends it to that address instead of the URL's.
    public class WWW
    {
        static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        internal Task done;
        public string text;
        public string error;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var uri = new Uri(url);
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
                uri = new Uri(uri.Scheme + "://" + host + uri.PathAndQuery);
            var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new ByteArrayContent(postData) };
            foreach (var header in headers)
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            done = Send(request);
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                HttpResponseMessage response = await http.SendAsync(request);
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
