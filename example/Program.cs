// The start: plays the host's part (Unity and its scenes). It opens the "Loading" scene, then reads
// commands from standard input, one a line, until `quit` or the end of input. See README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            try { Console.Write(Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        Engine.Quit();
    }

    /// <summary>A fresh engine at the "Loading" scene.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Install();
        SceneManager.LoadNow("Loading");
    }

    /// <summary>Runs one typed command; returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return string.Empty;
        switch (w[0])
        {
            case "wait": Engine.Run(F(w[1])); break;
            case "press": Press(w[1], w.Skip(2).ToArray()); Frame(); break;
            case "type": Find(w[1]).GetComponentInChildren<UILabel>().text = string.Join(" ", w.Skip(2)); break;
            case "tap": Swipe(F(w[1]), F(w[2]), F(w[1]), F(w[2]), 0); break;
            case "swipe": Swipe(F(w[1]), F(w[2]), F(w[3]), F(w[4]), 3); break;
            case "stick":
                InControl.InputManager.ActiveDevice.Direction.X = F(w[1]);
                InControl.InputManager.ActiveDevice.Direction.Y = F(w[2]);
                break;
            case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frame(); break;
            case "say":
                // A 440 Hz tone at the microphone's rate (RepeatStateMachine records at 10000 Hz).
                int n = (int)(F(w[1]) * 10000);
                Microphone.Feed(Enumerable.Range(0, n).Select(i => F(w[2]) * (float)Math.Sin(2 * Math.PI * 440 * i / 10000)));
                break;
            case "show": return Show.Screen();
            default: return "unknown command: " + w[0] + "\n";
        }
        return string.Empty;
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frame() { Engine.Frame(); Input.Clear(); }

    /// <summary>A finger down at the first point, moving, and up at the second, a frame each.</summary>
    static void Swipe(float x1, float y1, float x2, float y2, int moves)
    {
        Input.SetTouch(TouchPhase.Began, new Vector2(x1, y1));
        Engine.Frame();
        for (int i = 1; i <= moves; i++)
        {
            Input.SetTouch(TouchPhase.Moved, new Vector2(x1 + (x2 - x1) * i / (moves + 1), y1 + (y2 - y1) * i / (moves + 1)));
            Engine.Frame();
        }
        Input.SetTouch(TouchPhase.Ended, new Vector2(x2, y2));
        Frame();
    }

    /// <summary>The live object of that name, an active one first.</summary>
    public static GameObject Find(string name)
    {
        var all = Engine.Objects.Where(o => o.name == name).ToList();
        return all.FirstOrDefault(o => o.activeInHierarchy) ?? all.FirstOrDefault()
            ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>What a button wired to Type.Method does, on the live component of that type.</summary>
    public static void Press(string target, params string[] args)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        var comps = Engine.Objects.SelectMany(o => o.GetComponents<Component>()).Where(c => c.GetType().Name == typeName).ToList();
        Component comp = comps.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? comps.FirstOrDefault();
        Type type = comp != null ? comp.GetType() : typeof(GameDataSpace.GameData).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
        if (type == null) throw new ArgumentException("no " + typeName + " here");
        MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no " + target + " with " + args.Length + " arguments");
        if (!m.IsStatic && comp == null) throw new ArgumentException("no " + typeName + " here");
        object[] values = m.GetParameters().Select((p, i) => Arg(p.ParameterType, args[i])).ToArray();
        m.Invoke(m.IsStatic ? null : comp, values);
    }

    static object Arg(Type t, string s)
    {
        if (t == typeof(GameObject)) return Find(s);
        if (t.IsEnum) return Enum.Parse(t, s);
        if (t == typeof(string)) return s;
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }
}
