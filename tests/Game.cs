// Drives the example's scenes through the engine stand-in, one fresh run a test.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>The scripts' static fields as the game starts with them.</summary>
    static readonly (FieldInfo, object)[] launchState = typeof(AppController).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>A fresh run: the game's static state as at launch, a data folder of its own with the given
    /// preferences, a fixed seed, then the scene loaded (scene 0 is the start).</summary>
    public static void Start(int scene = 0, string prefs = "", int seed = 1)
    {
        foreach (var (field, value) in launchState) field.SetValue(null, value);
        Engine.Reset();
        Engine.Out = TextWriter.Null;
        (Screen.width, Screen.height) = (720, 1280);
        Application.persistentDataPath = Directory.CreateTempSubdirectory("board-game-test").FullName;
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "prefs.txt"), prefs);
        UnityEngine.Random.InitState(seed);
        Engine.Scenes = Scenes.Get;
        Engine.LoadScene(scene);
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    public static GameObject Find(string path) => GameObject.Find(path) ?? throw new System.Exception("no active " + path);
    public static T Get<T>(string path) where T : class => Find(path).GetComponent<T>();
    public static string Sprite(string path) => Get<SpriteRenderer>(path).sprite?.name;
    public static bool Printed(string text) => Engine.Lines.Any(l => l.Contains(text));
}
