/*
 * Drives the game from standard input. It picks the save folder, hooks Scenes.Build to level loads
 * and builds the boot scene. It then splits each line into words, the text after the first word,
 * numbers from the third word on and a stick named by the second word, and dispatches on the first
 * word. Time moves only inside tap and wait, which run Engine frames, so the scripts run nothing
 * between other commands. Show reads the live scene through FindObjectsOfType, reflection and the
 * save path, with Line, Counts and Number shaping its output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: plays the engine's part, from the boot scene on, and hands on typed commands, one a
// line: tap NAME, hold STICK X Y, release STICK, axis NAME VALUE, wait SECONDS, show.
// Save files go to the folder given as the first argument or in SAVE_DIR, else the stand-in's default.
Application.persistentDataPath = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SAVE_DIR") ?? Application.persistentDataPath;
// Set before any frame runs, so that every load a script starts, the first one included, has its
// scene built once Engine.Frame completes it.
Engine.LevelLoaded = Scenes.Build;
Scenes.Boot();
Console.WriteLine("boot scene; sticks: " + string.Join(", ", Scenes.Sticks));
string line;
// Ends at the end of input or once a script sets Engine.quit.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The text after the first word, with inner spaces kept, so "tap COM (1)" gives "COM (1)".
    string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
    // Unreadable numbers become NaN, so "hold steer 0.5 x" fails the NaN check below and is
    // reported as not understood.
    float[] numbers = words.Skip(2).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
    // Null for a name not in Scenes.Sticks or when there is no Player, as in the menu.
    TouchStick stick = words.Length > 1 ? Scenes.Stick(words[1]) : null;
    // The lines above are already safe with no words: they take the "" and null branches, and
    // Skip(2) gives an empty array.
    if (words.Length == 0)
        continue;
    else if (words[0] == "tap" && Scenes.Tap(rest))
        Console.WriteLine("tapped " + rest);
    else if (words[0] == "hold" && stick != null && words.Length == 4 && !numbers.Any(float.IsNaN))
        stick.Press(new Vector2(numbers[0], numbers[1]));
    else if (words[0] == "release" && stick != null)
        stick.Release();
    else if (words[0] == "axis" && words.Length >= 3 && !float.IsNaN(numbers[^1]))
        Input.SetAxis(string.Join(" ", words[1..^1]), numbers[^1]);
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
    // Load progress is added only while INICIO.async is set.
    Console.WriteLine("level: " + (Engine.level ?? "boot") + (INICIO.async == null ? "" : ", load progress " + INICIO.async.progress.ToString("F2", CultureInfo.InvariantCulture)));
    // Lists every public static field of INICIO with a primitive type, found by reflection, so
    // such fields appear here without changing this line.
    Console.WriteLine("INICIO: " + string.Join(" ", typeof(INICIO).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => f.FieldType.IsPrimitive).Select(f => f.Name + "=" + Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture))));
    Console.WriteLine("INTER: " + string.Join(",", INICIO.INTER.Take(21)) + "; Generador.OrdenObjetivos=" + Generador.OrdenObjetivos);
    Console.WriteLine("labels: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<TextMesh>().Select(t => t.name + "=\"" + t.text + "\"")));
    // Drops entries that compare equal to null before activeInHierarchy is read on the rest.
    Scenes.Panels.RemoveAll(o => o == null);
    // Tap targets are spheres whose parent holds a Camera, which is how Scenes.Buttons places
    // them; the active panels follow.
    Console.WriteLine("shown: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<SphereCollider>().Select(c => c.gameObject)
        .Where(o => o.transform.parent != null && o.transform.parent.GetComponent<Camera>() != null).Concat(Scenes.Panels.Where(o => o.activeInHierarchy)).Select(o => o.name)));
    GameObject player = GameObject.Find("Player");
    if (player != null)
        Console.WriteLine("ship: position " + player.transform.position + ", rotation " + player.transform.rotation + ", forward " + player.transform.forward);
    Transform[] shown = UnityEngine.Object.FindObjectsOfType<Transform>();
    // The true flag takes in inactive objects too, unlike the shown array above.
    Line("copies", Counts(UnityEngine.Object.FindObjectsOfType<Transform>(true).Where(t => t.name.EndsWith("(Clone)"))));
    Line("tiles and targets shown", Counts(shown.Where(t => t.name == "Tile(Clone)" || t.name == "Objetivo")));
    Line("animators", UnityEngine.Object.FindObjectsOfType<Animator>().Select(a => a.name + " Estados=" + a.GetInteger("Estados")));
    Line("bars, x scale", shown.Where(t => new[] { "ec", "EnergiaBar", "BrakeBar", "AcelerateBar" }.Contains(t.name)).Select(t => t.name + " " + Number(t.localScale.x)));
    // Kept is true for an object marked kept or any object under one.
    Line("music", UnityEngine.Object.FindObjectsOfType<musica>().Select(m => (m.GetComponent<AudioSource>().isPlaying ? "playing" : "not playing") + (Engine.Kept(m.gameObject) ? ", kept across loads" : "")));
    Toque radio = UnityEngine.Object.FindObjectsOfType<Toque>().FirstOrDefault(t => t.RADIO != null);
    Line("settings", new[] { "time scale " + Number(Time.timeScale), "fog end " + Number(RenderSettings.fogEndDistance), "resolution " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height }
        .Concat(radio == null ? new string[0] : new[] { "RADIO radius " + Number(radio.RADIO.GetComponent<SphereCollider>().radius) }));
    Line("effects", UnityEngine.Object.FindObjectsOfType<scrolltextura>().Select(s => "texture offset " + s.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"))
        .Concat(UnityEngine.Object.FindObjectsOfType<RotateSprite>().Select(r => "sprite flipY " + r.GetComponent<SpriteRenderer>().flipY))
        .Concat(UnityEngine.Object.FindObjectsOfType<FlyThrough>().Select(f => "free camera position " + f.transform.position + ", rotation " + f.transform.rotation)));
    Console.WriteLine("creatures: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<MoverNaveEne>().Select(m => m.name)));
    string save = Path.Combine(Application.persistentDataPath, "cyvifen", "cyvifen.txt");
    Console.WriteLine("save file: " + save + (File.Exists(save) ? " (exists)" : " (none)"));
}

// A line of show, left out when it has nothing to show.
static void Line(string name, IEnumerable<string> parts)
{
    // Any enumerates the query once, and Join enumerates it again.
    if (parts.Any())
        Console.WriteLine(name + ": " + string.Join(", ", parts));
}

// Groups by name, so three tiles give "Tile(Clone) 3".
static IEnumerable<string> Counts(IEnumerable<Transform> objects) { return objects.GroupBy(t => t.name).Select(g => g.Key + " " + g.Count()); }

// Up to four decimals with trailing zeros dropped: 2 gives "2" and 0.33333 gives "0.3333".
static string Number(float value) { return value.ToString("0.####", CultureInfo.InvariantCulture); }
