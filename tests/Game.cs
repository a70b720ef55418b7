using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does (player/'s scenes, typed commands) in a fresh world: every static
/// field of the game back to its value at load, a new data folder, no objects.
/// </summary>
static class Game
{
    static readonly List<(FieldInfo field, object value)> statics = typeof(Program).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    public static string DataPath { get; private set; }

    /// <summary>A first start, with nothing saved.</summary>
    public static void Start() => Restart(Path.Combine(Path.GetTempPath(), "swiperoo-test-" + Guid.NewGuid().ToString("N")));

    /// <summary>Another start that keeps what the last one saved in <paramref name="dataPath"/>.</summary>
    public static void Restart(string dataPath)
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        DataPath = dataPath;
        Engine.Reset(dataPath);
        Scenes.Register();
        Engine.LoadScene("GamePlay");
        Engine.Frame();
    }

    /// <summary>Plays typed commands, one a line, as the start reads them.</summary>
    public static void Play(params string[] commands)
    {
        foreach (string c in commands) Program.Play(c.Split(' '));
        Assert.Empty(Engine.errors);
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>The lines the stand-ins printed that contain <paramref name="part"/>.</summary>
    public static List<string> Printed(string part) => Engine.log.Where(l => l.Contains(part)).ToList();

    public static string Text(string objectName) => Engine.ActiveTexts().FirstOrDefault(t => t.name == objectName)?.text;
}
