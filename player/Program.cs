// The start: loads "GamePlay" and plays the commands typed on standard input, one a line, running frames
// (60 a second of game time) between them, as the device's screen and keys would feed Unity.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;

public static class Program
{
    const string Help = "commands: wait S | swipe up|down|left|right | tap X Y | drag DX | escape | background | "
        + "click Type.Method [arg] | music | video watch|close | network on|off | show | quit";

    /// <summary>The methods that the scenes' buttons hold in their onClick.</summary>
    static readonly string[] Buttons =
    {
        "Manage.DoPlay", "Manage.DoPause", "Manage.DoResume", "Manage.GoToHome",
        "ContextMenu.OnHidingTutorial", "ContextMenu.ShowSettingsUI", "ContextMenu.ShowCloudServicesUI",
        "Notification.Submit", "Notification.Close", "CloudService.ShowLeaderBoard", "CloudService.ShowAchievement",
        "IStore.Buy", "IStore.Restore", "Localize.ChangeLanguage", "Navigation.LoadLevel", "StatPage.Share", "StatPage.Back",
    };

    static readonly Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);

    public static int Main()
    {
        Scenes.Register();
        Engine.LoadScene("GamePlay");
        Engine.Frame();
        Console.WriteLine(Help);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try { Play(words); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Help);
            }
        }
        return 0;
    }

    /// <summary>Runs one command.</summary>
    public static void Play(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "swipe":
                Vector2 d = words[1] switch
                {
                    "up" => new Vector2(0, 200), "down" => new Vector2(0, -200),
                    "left" => new Vector2(-200, 0), "right" => new Vector2(200, 0),
                    _ => throw new ArgumentException(words[1]),
                };
                Touch(center - d, center + d);
                break;
            case "tap":
                var p = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                Touch(p, p);
                break;
            case "drag":
                Drag(float.Parse(words[1]));
                break;
            case "escape":
                Input.KeyUp(KeyCode.Escape);
                Engine.Frame();
                break;
            case "background":
                Engine.Broadcast("OnApplicationPause", true);
                Engine.Frame();
                break;
            case "click":
                Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                Engine.Frame();
                break;
            case "music":
                SoundManager.ToggleMusic(Singleton<SoundManager>.Instance.UISound, on => { });
                Engine.Frame();
                break;
            case "video":
                AppLovin.WatchToEnd = Vungle.WatchToEnd = words[1] == "watch";
                break;
            case "network":
                PlayGamesPlatform.reachable = GoogleMobileAds.Common.AdNetwork.Fill = words[1] == "on";
                break;
            case "show":
                Show();
                break;
            case "quit":
                Engine.quit = true;
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }

    /// <summary>A finger down in one frame and up in the next.</summary>
    static void Touch(Vector2 from, Vector2 to)
    {
        Input.Press(from);
        Engine.Frame();
        Input.Release(to);
        Engine.Frame();
    }

    /// <summary>The carousel's scroll view: the drag starts, moves the cards by dx over ten frames, and ends.</summary>
    static void Drag(float dx)
    {
        ScrollRectSnap snap = UnityEngine.Object.FindObjectOfType<ScrollRectSnap>();
        RectTransform view = (RectTransform)snap.itemView.transform;
        Input.Press(center);
        snap.StartDragging();
        for (int i = 1; i <= 10; i++)
        {
            Engine.Frame();
            view.anchoredPosition += new Vector2(dx / 10, 0);
            Input.Move(center + new Vector2(dx * i / 10, 0));
        }
        Input.Release(center + new Vector2(dx, 0));
        Engine.Frame();
        snap.EndDragging();
    }

    /// <summary>
    /// What a button's onClick does: one of <see cref="Buttons"/>, static or on the live component, with no or one
    /// argument. An exception it throws is logged as the engine logs game code's, and the game goes on.
    /// </summary>
    public static void Click(string target, string arg)
    {
        if (!Buttons.Contains(target)) throw new ArgumentException(target);
        string[] parts = target.Split('.');
        Type type = typeof(Program).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException(target);
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1)) ?? throw new ArgumentException(target);
        MonoBehaviour owner = method.IsStatic ? null : (MonoBehaviour)UnityEngine.Object.FindObjectOfType(type);
        if (!method.IsStatic && owner == null) { Console.WriteLine("no live " + type.Name); return; }
        object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
        object result;
        try { result = method.Invoke(owner, args); }
        catch (TargetInvocationException e) { Engine.Fail(e.InnerException); return; }
        if (result is IEnumerator routine) owner.StartCoroutine(routine);
    }

    /// <summary>The active screen texts by object name, the score, and the arrows on the face in view.</summary>
    static void Show()
    {
        foreach (UnityEngine.UI.Text t in Engine.ActiveTexts())
            Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " "));
        Manage manage = Singleton<Manage>.Instance;
        Console.WriteLine("  score " + GlobalData.score);
        if (manage != null)
            Console.WriteLine("  arrows: " + string.Join(" ", new[] { manage.UP ? "UP" : null, manage.DOWN ? "DOWN" : null, manage.LEFT ? "LEFT" : null, manage.RIGHT ? "RIGHT" : null }.Where(s => s != null)));
    }
}
