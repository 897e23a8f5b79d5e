using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: plays the engine's part, from the boot scene on, and hands on typed commands, one a
// line: tap NAME, hold STICK X Y, release STICK, axis NAME VALUE, wait SECONDS, show.
// Save files go to the folder given as the first argument or in SAVE_DIR, else the stand-in's default.
Application.persistentDataPath = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SAVE_DIR") ?? Application.persistentDataPath;
Engine.LevelLoaded = Scenes.Build;
Scenes.Boot();
Console.WriteLine("boot scene; sticks: " + string.Join(", ", Scenes.Sticks));
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
    float[] numbers = words.Skip(2).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
    TouchStick stick = words.Length > 1 ? Scenes.Stick(words[1]) : null;
    if (words.Length == 0)
        continue;
    else if (words[0] == "tap" && Scenes.Tap(rest))
        Console.WriteLine("tapped " + rest);
    else if (words[0] == "hold" && stick != null && words.Length == 4 && !numbers.Any(float.IsNaN))
        stick.Press(new Vector2(numbers[0], numbers[1]));
    else if (words[0] == "release" && stick != null)
        stick.Release();
    else if (words[0] == "axis" && words.Length == 3 && !float.IsNaN(numbers[0]))
        Input.SetAxis(words[1], numbers[0]);
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        Scenes.Wait(seconds);
    else if (words[0] == "show")
        Show();
    else
        Console.WriteLine("not understood here: " + line.Trim());
}
if (Engine.quit)
    Console.WriteLine("the game quit");

static void Show()
{
    Console.WriteLine("level: " + (Engine.level ?? "boot") + (INICIO.async == null ? "" : ", load progress " + INICIO.async.progress.ToString("F2", CultureInfo.InvariantCulture)));
    Console.WriteLine("INICIO: " + string.Join(" ", typeof(INICIO).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => f.FieldType.IsPrimitive).Select(f => f.Name + "=" + Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture))));
    Console.WriteLine("INTER: " + string.Join(",", INICIO.INTER.Take(21)) + "; Generador.OrdenObjetivos=" + Generador.OrdenObjetivos);
    Console.WriteLine("labels: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<TextMesh>().Select(t => t.name + "=\"" + t.text + "\"")));
    Scenes.Panels.RemoveAll(o => o == null);
    Console.WriteLine("shown: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<SphereCollider>().Select(c => c.gameObject)
        .Where(o => o.transform.parent != null && o.transform.parent.GetComponent<Camera>() != null).Concat(Scenes.Panels.Where(o => o.activeInHierarchy)).Select(o => o.name)));
    GameObject player = GameObject.Find("Player");
    if (player != null)
        Console.WriteLine("ship: position " + player.transform.position + ", rotation " + player.transform.rotation + ", forward " + player.transform.forward);
    Console.WriteLine("creatures: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<MoverNaveEne>().Select(m => m.name)));
    string save = Path.Combine(Application.persistentDataPath, "cyvifen", "cyvifen.txt");
    Console.WriteLine("save file: " + save + (File.Exists(save) ? " (exists)" : " (none)"));
}
