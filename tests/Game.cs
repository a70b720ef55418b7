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

    /// <summary>A round from the menu: past the tutorial, swipes where no arrow shows until the score is <paramref name="points"/>, then one into an arrow, and the game over.</summary>
    public static void Round(int points = 0)
    {
        Play("click Manage.DoPlay", "wait 1");
        if (Tutorial.isInTutorial) Play("click ContextMenu.OnHidingTutorial", "wait 1");
        for (int i = 0; i < 200 && GlobalData.score < points; i++) Score();
        Manage m = Find<Manage>();
        Play(m.UP ? "swipe up" : m.DOWN ? "swipe down" : m.LEFT ? "swipe left" : "swipe right", "wait 2");
    }

    /// <summary>A swipe where no arrow shows, or a wait while none may be swiped (four arrows, or the round after them).</summary>
    public static void Score()
    {
        Manage m = Find<Manage>();
        string free = !m.UP ? "up" : !m.DOWN ? "down" : !m.LEFT ? "left" : !m.RIGHT ? "right" : null;
        Play(free == null || Difficulty.isExecuted ? "wait 0.5" : "swipe " + free, "wait 0.3");
    }

    /// <summary>The lines the stand-ins printed that contain <paramref name="part"/>.</summary>
    public static List<string> Printed(string part) => Engine.log.Where(l => l.Contains(part)).ToList();

    public static string Text(string objectName) => Engine.ActiveTexts().FirstOrDefault(t => t.name == objectName)?.text;
}
