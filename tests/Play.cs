using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game as the host starts it: the host's scene on a temporary save folder made for
/// the test, with the game's static state as a new process has it, and what it prints captured.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly string Save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly Host Host;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Play(Action<Play> prepare = null)
    {
        Directory.CreateDirectory(Save);
        Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
        if (prepare != null) prepare(this);
        ResetStatics();
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Host = new Host(Save);
    }

    static System.Collections.Generic.List<(FieldInfo field, object value)> initial;

    /// <summary>The game's classes start from their initial static values, as in a new process:
    /// the values are taken before any game code has run, and put back for each run.</summary>
    static void ResetStatics()
    {
        if (initial == null)
        {
            initial = new System.Collections.Generic.List<(FieldInfo, object)>();
            foreach (var type in typeof(jsGameManager).Assembly.GetTypes())
            {
                if (type.Namespace != null && type.Namespace != "Moregames" || type.ContainsGenericParameters || type.Name.StartsWith("<")) continue;
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral && !field.IsInitOnly) initial.Add((field, field.GetValue(null)));
            }
        }
        foreach (var (field, value) in initial) field.SetValue(null, value);
    }

    public Play Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
        return this;
    }

    /// <summary>Everything printed so far; Clear starts afresh.</summary>
    public string Output { get { return output.ToString(); } }
    public void Clear() { output.GetStringBuilder().Clear(); }

    public string Show() { return Host.Show(); }

    /// <summary>The line the screen shows for an object, or null when it is not shown.</summary>
    public string Line(string name)
    {
        return Show().Split('\n').FirstOrDefault(l => l.StartsWith(name + " ") || l.TrimEnd() == name);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public string File(string name) { return System.IO.File.ReadAllText(Path.Combine(Save, name)); }
    public bool Has(string name) { return System.IO.File.Exists(Path.Combine(Save, name)); }
    public void Write(string name, string text) { System.IO.File.WriteAllText(Path.Combine(Save, name), text); }

    /// <summary>A level file whose first records are given and the rest never played.</summary>
    public void Level(int level, params string[] records)
    {
        Write("Data" + level + ".txt", string.Join("\n", records.Concat(Enumerable.Repeat("0_0_0_0_0", 100 - records.Length))) + "\n");
    }

    /// <summary>
    /// Replaces the game's maps with one made for the test, at a Resources path such as
    /// "Map/puzzle/level1/level2": a string a row, a digit a kind and '.' empty; odd rows hold 8.
    /// </summary>
    public void Map(string path, params string[] rows)
    {
        string root = Path.Combine(Save, "Resources");
        Resources.root = root;
        var bytes = new System.Collections.Generic.List<byte>();
        for (int r = 0; r < rows.Length; r++)
        {
            if (rows[r].Length != 9 - r % 2) throw new ArgumentException("row " + r + " needs " + (9 - r % 2) + " cells");
            if (r % 2 == 1) bytes.Add(99);
            foreach (char c in rows[r]) bytes.Add(c == '.' ? (byte)99 : (byte)(c - '1'));
        }
        int mapRows = path.Contains("arcade") ? 40 : 12;
        while (bytes.Count < mapRows * 9) bytes.Add(99);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, path)));
        System.IO.File.WriteAllBytes(Path.Combine(root, path + ".bytes"), bytes.ToArray());
    }

    /// <summary>Boots to the menu.</summary>
    public Play Boot() { return Run("wait 4"); }

    /// <summary>From the menu: mode, level, stage, start, and the ready animation.</summary>
    public Play Start(string mode, int level, int stage)
    {
        return Run(mode == "puzzle" ? "click Btn1_puzzle" : "click Btn2_arcade", "click topBtn" + level,
            "click btn_" + (stage - 1), "click startBtn", "wait 2.5");
    }

    /// <summary>A shot: touch at (x, y) on the screen, release, and the flight and pops.</summary>
    public Play Shoot(float x, float y)
    {
        return Run("touch " + x + " " + y, "release", "wait 1.5");
    }

    public js_gamePlay Game { get { return Get<js_gamePlay>("07_Panel_gamePlay"); } }

    /// <summary>The kind of the bubble waiting to be shot, and of the next one.</summary>
    public static int Loaded { get { return js_gamePlay.s.GetComponent<js_Bubble>().getAnimalNum(); } }
    public static int Next { get { return Get<js_Bubble>("preview").getAnimalNum(); } }

    public void Dispose()
    {
        Console.SetOut(console);
        try { Directory.Delete(Save, true); } catch (IOException) { }
    }
}
