// Stand-in for the game engine: application, input, saved preferences, logging, immediate-mode GUI and
// resources. What a player would see or hear becomes a line of text for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor => false;

        /// <summary>The game's own data folder; the host may point it elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "board-game-data");

        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void Quit()
        {
            Engine.Print("application quits");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Engine.Print("open url: " + url);

        /// <summary>Writes a blank placeholder image of the screen, sized by the supersize factor.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            var path = Path.Combine(persistentDataPath, filename);
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(path, Array.Empty<byte>());
            Engine.Print($"screenshot: {path} ({Screen.width * superSize}x{Screen.height * superSize})");
        }
    }

    /// <summary>Saved preferences: a plain key=value file, prefs.txt, in the data folder.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key)
        {
            var file = Path.Combine(Application.persistentDataPath, "prefs.txt");
            if (!File.Exists(file)) return 0;
            var line = File.ReadLines(file).FirstOrDefault(l => l.Split('=')[0].Trim() == key);
            return line != null && int.TryParse(line.Split('=')[1].Trim(), out int v) ? v : 0;
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && Engine.escapeUp;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = { new GUIStyle() };
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) =>
            Engine.Label($"{text} at ({position.x:0}, {position.y:0}) size {style.fontSize}");
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Assets are blank placeholders that carry their path as name.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out var asset))
                loaded[path] = asset = (T)Activator.CreateInstance(typeof(T), path);
            return (T)asset;
        }
    }
}
