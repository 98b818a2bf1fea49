using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test: a new save file, a fresh engine and the game's statics as at load, then the start,
/// which runs at the first command so that a test can write the save it begins with.
/// </summary>
public abstract class Game : IDisposable
{
    readonly string save = Path.Combine(Path.GetTempPath(), "pets-test-" + Guid.NewGuid() + ".json");
    static bool started;

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", save);
        started = false;
        PlayerPrefs.Reload();
    }

    public void Dispose() { File.Delete(save); }

    // The game's statics as they stand before any of its code has run.
    static readonly List<(FieldInfo field, object value)> statics = typeof(GameSaveManager).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    static void Start()
    {
        started = true;
        foreach (var s in statics) s.field.SetValue(null, s.value);
        Program.Start();
    }

    /// <summary>Quits the app and starts it again on the same save.</summary>
    protected static void Restart() { Engine.Quit(); Start(); }

    protected static string Run(params string[] lines)
    {
        if (!started) Start();
        return string.Concat(lines.Select(Program.Run));
    }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static GameObject Find(string name) { return Program.Find(name); }
    protected static bool Active(string name) { return Find(name).activeInHierarchy; }
    protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
    protected static PetData Pet(string name) { return Find(name).GetComponent<PetData>(); }
    protected static Animator Anim(string name) { return Find(name).GetComponentInChildren<Animator>(); }
    protected static Vector3 At(string name) { return Find(name + "_model").transform.position; }

    /// <summary>Owns the pet (as the pet shop saves it) and enters the saved room.</summary>
    protected static void Own(params string[] pets)
    {
        foreach (string p in pets) GameSaveManager.SavePetIsBuy(p, true);
        Run("wait 6.5");
    }

    /// <summary>Taps the pet where it stands.</summary>
    protected static void Select(string name)
    {
        Vector3 p = At(name);
        Run("tap " + p.x + " " + p.y);
    }
}
