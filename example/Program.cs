// The start: the host's part of the engine. It loads the game's scenes (Scenes.cs), runs the frames and
// passes on what the user types on standard input, one command a line (see README.md).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main feeds each line of standard input to Run, which splits it into words and drives Input and
/// Engine. Find, Show, EngineState and Simple serve the click, set and show commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
        if (Engine.quit) Console.WriteLine("[the game quit]");
    }

    /// <summary>Does one typed command.</summary>
    public static void Run(string line)
    {
        // Text after '#' is dropped. A word is either a run of non-spaces or a double-quoted span
        // with its quotes trimmed, so click "Camara B" Bases buy gives four words.
        string[] w = Regex.Matches(line.Split('#')[0], "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "press":
                    // The key is down for exactly one frame, so a press always costs two frames.
                    Input.Hold(Key(w[1])); Engine.Frame(); Input.Release(Key(w[1])); Engine.Frame();
                    break;
                case "hold":
                    Input.Hold(Key(w[1])); Engine.Run(float.Parse(w[2])); Input.Release(Key(w[1])); Engine.Frame();
                    break;
                case "wait":
                    Engine.Run(float.Parse(w[1]));
                    break;
                case "click":
                    // The words are the object name, the component's type name without namespace,
                    // a public method name and an optional argument.
                    Component target = Find(w[1]).GetComponents<Component>().First(c => c.GetType().Name == w[2]);
                    MethodInfo method = target.GetType().GetMethod(w[3]);
                    // Every parameter gets the same fourth word, converted to its type. An unknown
                    // method name gives a null method and so a NullReferenceException; an
                    // overloaded name gives an AmbiguousMatchException. The catch below handles
                    // both.
                    method.Invoke(target, method.GetParameters().Select(p => Convert.ChangeType(w[4], p.ParameterType)).ToArray());
                    Engine.Frame();
                    break;
                case "set":
                    GameObject o = Find(w[1]);
                    // An object without a Scrollbar is taken to have a Toggle, which gets a bool.
                    if (o.GetComponent<Scrollbar>() != null) o.GetComponent<Scrollbar>().value = float.Parse(w[2]);
                    else o.GetComponent<Toggle>().isOn = bool.Parse(w[2]);
                    Engine.Frame();
                    break;
                case "show":
                    Console.WriteLine(w[1] == "engine" ? EngineState() : Show(Find(w[1])));
                    break;
                default:
                    Console.WriteLine("? " + line + "  (press, hold, wait, click, set, show)");
                    break;
            }
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown by the invoked method arrives wrapped. Only the inner one is
            // printed, and the input loop goes on.
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + line + ")");
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException
            || e is NullReferenceException || e is AmbiguousMatchException)
        {
            // Missing words, bad numbers, unknown keys and unknown objects end up here and the
            // command is skipped. Any other exception type leaves Run.
            Console.WriteLine("? " + line + "  (" + e.Message + ")");
        }
    }

    static KeyCode Key(string name) { return Enum.Parse<KeyCode>(name); }

    /// <summary>The live object of that name, an active one first.</summary>
    static GameObject Find(string name)
    {
        // OrderBy is stable, so an inactive object is chosen only when no active one has the name.
        // No match at all throws InvalidOperationException.
        return Engine.objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).First();
    }

    static string EngineState()
    {
        return "scene " + Engine.scene + ", timeScale " + Time.timeScale + ", resolution " + Screen.currentResolution
            + ", fullScreen " + Screen.fullScreen + ", quality " + QualitySettings.GetQualityLevel()
            + ", volume " + AudioListener.volume + ", sky " + RenderSettings.skybox;
    }

    static string Show(GameObject o)
    {
        string text = o.name + (o.activeInHierarchy ? " (active)" : " (inactive)");
        foreach (Component c in o.GetComponents<Component>())
        {
            text += "\n  " + c.GetType().Name + ":";
            Type t = c.GetType();
            var members = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, Value: f.GetValue(c)))
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                    .Select(p => (p.Name, Value: p.GetValue(c))));
            foreach (var (name, value) in members)
            {
                // Null and non-simple values are skipped. A non-string collection is printed only
                // when every element is simple.
                if (Simple(value)) text += " " + name + "=" + value;
                else if (value is IEnumerable list && !(value is string) && list.Cast<object>().All(Simple))
                    text += " " + name + "=[" + string.Join(", ", list.Cast<object>()) + "]";
            }
        }
        return text;
    }

    static bool Simple(object value)
    {
        return value is string || value is bool || value is Enum || value is Vector3 || value is Color
            || (value != null && value.GetType().IsPrimitive);
    }
}
