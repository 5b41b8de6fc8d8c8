// Stand-in for Unity's static services and small types: Time, Input, Application, SceneManager,
// PlayerPrefs (kept in the file named by PLAYER_PREFS, else ~/.playerprefs), Debug, Camera (an
// orthographic camera of size 5 on an 800x1280 screen), Canvas, RectTransformUtility,
// TouchScreenKeyboard, KeyCode and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Each frame counts as a fixed sixtieth of a second times timeScale, whereas Unity
        /// measures the real frame time.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        /// <summary>
        /// Only button 0 ever reads as held; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.held; }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.escape; }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("url " + url); }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log " + message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYER_PREFS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs") : path;
            }
        }

        internal static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                return values;
            }
        }

        static void Save()
        {
            File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        }

        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth { get { return 800; } }
        public int pixelHeight { get { return 1280; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.activeInHierarchy && go.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * HalfWidth) * pixelWidth + pixelWidth / 2f,
                (p.y - c.y) / (2 * orthographicSize) * pixelHeight + pixelHeight / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x - pixelWidth / 2f) / pixelWidth * 2 * HalfWidth,
                c.y + (s.y - pixelHeight / 2f) / pixelHeight * 2 * orthographicSize, c.z + s.z);
        }

        internal bool Sees(Vector3 p)
        {
            Vector3 s = WorldToScreenPoint(p);
            return s.x >= 0 && s.x <= pixelWidth && s.y >= 0 && s.y <= pixelHeight;
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            // Always returns true, with no check that the point projects onto the rectangle's
            // plane, which Unity's version reports.
            return true;
        }
    }

    public enum TouchScreenKeyboardType { Default }

    public class TouchScreenKeyboard
    {
        public string text = "";

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
        {
            Engine.keyboard = new TouchScreenKeyboard { text = text };
            return Engine.keyboard;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) { Engine.RequestLoad(index); }
    }
}
