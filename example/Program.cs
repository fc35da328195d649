// The start: does the engine's part on the stand-in. Reads one command a line and prints, after
// each, what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Only objects with these names add a position part to the status line. Any other active
    /// object shows up only through its Text, Image or Rigidbody2D components.
    /// </summary>
    private static readonly string[] shown = { "bean", "stand", "camera", "cup", "tile" };

    public static void Main()
    {
        // Scenes are registered before the first load, because LoadScene calls the builder at that
        // index of SceneManager.scenes.
        Scenes.Register();
        SceneManager.LoadScene(0);
        Console.WriteLine(Status());
        string line;
        // The loop stops at the end of input, or once Application.Quit has cleared isPlaying (the
        // menu's Exit button does this).
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // Only unreadable numbers and missing words are reported and skipped. An empty line
            // gives a null first word and so "no such command". Any other exception ends the
            // program.
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                Console.WriteLine(Status());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine($"can't read \"{line}\": {e.Message}");
            }
        }
    }

    private static void Run(string[] words)
    {
        // The bean is looked up afresh for every command, because loading a scene replaces every
        // object that is not kept.
        var bean = GameObject.FindGameObjectWithTag("Player");
        switch (words.FirstOrDefault())
        {
            case "touch":
                // TryParse ignores case and also accepts plain numbers, so IsDefined turns away a
                // number such as 9 that names no phase. For example, "touch moved 300 250 20"
                // holds a Moved touch at (300, 250) for 20 frames.
                if (!Enum.TryParse(words[1], true, out TouchPhase phase) || !Enum.IsDefined(phase))
                {
                    throw new FormatException($"no touch phase {words[1]}");
                }
                var touch = new Touch { phase = phase, position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) };
                int count = words.Length > 4 ? int.Parse(words[4]) : 1;
                Input.touches = new[] { touch };
                Engine.Frames(count);
                // Emptying the touches afterwards means later frames see no finger.
                Input.touches = new Touch[0];
                break;
            case "frames":
                Engine.Frames(int.Parse(words[1]));
                break;
            case "move":
                bean.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                Engine.Frame();
                break;
            case "hit":
                // All cups share one name, so the one nearest the bean is the one hit.
                Engine.Collide(bean, Nearest(words[1], bean));
                Engine.Frame();
                break;
            case "click":
                Click(words[1]);
                Engine.Frame();
                break;
            default:
                throw new FormatException("no such command");
        }
    }

    private static GameObject Nearest(string name, GameObject bean)
    {
        // OrderBy is stable, so of two objects at the same distance the one made earlier wins.
        return Engine.objects.Where(o => o.activeSelf && o.name == name)
            .OrderBy(o => (o.transform.position - bean.transform.position).magnitude)
            .FirstOrDefault() ?? throw new FormatException($"nothing is named {name}");
    }

    // A button calls the handler of that name on the running scene's script.
    private static void Click(string handler)
    {
        // This is a snapshot, because a handler can load a scene and change Engine.objects while
        // the loop walks it. Only the first matching method is called.
        foreach (var o in Engine.objects.Where(o => o.activeSelf).ToArray())
        {
            foreach (var script in o.GetComponents<MonoBehaviour>())
            {
                // Only public parameterless methods declared on the script's own class match, so
                // methods inherited from MonoBehaviour or its bases never count as buttons.
                var method = script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(script, null);
                    return;
                }
            }
        }
        throw new FormatException($"no button calls {handler}");
    }

    private static string Status()
    {
        var parts = new List<string>();
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var p = o.transform.position;
            if (shown.Contains(o.name))
            {
                parts.Add($"{o.name}({p.x:0.##},{p.y:0.##})");
            }
            foreach (var component in o.GetComponents<Component>())
            {
                // Every other component type adds null, which is dropped when the parts are
                // joined. The multiplier object, for instance, adds a bar part and then
                // multiplier=1.
                parts.Add(component switch
                {
                    Text text => $"{o.name}={text.text}",
                    Image bar => $"bar={bar.fillAmount:0.###}",
                    Rigidbody2D body => $"force({body.force.x:0.##},{body.force.y:0.##})",
                    _ => null
                });
            }
        }
        return string.Join(" ", parts.Where(part => part != null));
    }
}
