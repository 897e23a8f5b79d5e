using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and the scripts' statics as the program starts them, and
/// builds its scenes through the example, as the program does.
/// </summary>
public abstract class GameTest : IDisposable
{
    // The scripts' statics as they are before the first frame.
    private static readonly (FieldInfo, object)[] Statics = typeof(INICIO).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Engine.Reset();
        foreach (var (field, value) in Statics)
            field.SetValue(null, value is Array a ? a.Clone() : value);
        Scenes.Panels.Clear();
        UnityEngine.Screen.SetResolution(1136, 639, true);
        Application.persistentDataPath = SaveDir;
        Engine.LevelLoaded = Scenes.Build;
    }

    public void Dispose()
    {
        if (Directory.Exists(SaveDir))
            Directory.Delete(SaveDir, true);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected bool Saved { get { return File.Exists(Path.Combine(SaveDir, "cyvifen", "cyvifen.txt")); } }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static void Frame() { Engine.Frame(Scenes.Step); }

    protected static void Wait(float seconds) { Scenes.Wait(seconds); }

    protected static void Tap(string name) { Assert.True(Scenes.Tap(name), name + " is not a tap target"); }

    protected static int Count(string name) { return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

    protected static void Menu()
    {
        Scenes.Menu();
        Wait(0.2f);
    }

    // A planet as the program enters it: the menu's SELECT on an owned planet.
    protected static void Planet()
    {
        INICIO.INTER[INICIO.Materiales] = 1;
        Menu();
        Tap("SELECT");
        Wait(0.8f);
        Assert.Equal(INICIO.Planetas[INICIO.Materiales], Engine.level);
    }

    // Puts a live object of the scene at a point, for a trigger contact in the next frame.
    protected static GameObject Put(string name, Vector3 position)
    {
        GameObject o = Find(name);
        o.transform.position = position;
        return o;
    }
}
