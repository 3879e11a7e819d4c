/*
 * Main points the host at a persistent folder under the working directory, builds Init and reads
 * commands. Run turns each command into Host input calls (taps, pointer events, keys, touches) or
 * into waiting, and most commands end with one or more frames so that scripts react. Find's slash
 * paths name objects for Run and the model command. Show prints an object tree with its UI, audio
 * and animator state and, on request, the public fields of its scripts.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: does Unity's part for the game's scripts on the engine stand-in. It loads
/// "Init", then runs one typed command a line from standard input until quit or its end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string persistent = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        Scenes.Setup(persistent);
        Console.WriteLine("persistentDataPath: " + persistent);
        Host.LoadScene("Init");
        // Building a scene only runs Awake; this frame gives the Init scripts their Start and
        // first Update before any command is read.
        Host.Frame();
        string line;
        // Quitting is checked before each read, so once a script calls Application.Quit no further
        // line is consumed; the end of input also stops the loop.
        while (!Host.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0) Run(line.Trim());
        }
    }

    static void Run(string line)
    {
        // Splits at the first space only, so the argument keeps its inner spaces: "send hello
        // world" gives "send" and "hello world".
        string[] words = line.Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        GameObject go = null;
        // && binds tighter than ||, so the non-empty test applies to show alone: a bare show skips
        // the lookup and leaves go null.
        if ((words[0] == "tap" || words[0] == "down" || words[0] == "up" || words[0] == "show" && arg != "") && (go = Find(arg)) == null)
        {
            Console.WriteLine("no object " + arg);
            Host.Frame();
            return;
        }
        switch (words[0])
        {
            // SceneManager only marks the scene as pending: the first frame still runs the old
            // scene and swaps scenes at its end, and the second gives the new scripts their Start.
            case "load": SceneManager.LoadScene(arg); Host.Frame(); Host.Frame(); break;
            case "tap": if (!Host.Tap(go)) Inactive(go); break;
            case "down": if (!Host.PointerDown(go)) Inactive(go); Host.Frame(); break;
            case "up": if (!Host.PointerUp(go)) Inactive(go); Host.Frame(); break;
            // Key names are parsed ignoring case, so "escape" works; Host.Key spends two frames,
            // press then release.
            case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
            case "touch": string[] xy = arg.Split(' '); Host.Touch(float.Parse(xy[0]), float.Parse(xy[1])); break;
            // Host.Run rounds to whole frames, at least one: "wait 1" at 1/60 s a frame runs 60
            // frames.
            case "wait": Host.Run(float.Parse(arg)); break;
            case "show":
                foreach (GameObject root in go != null ? new[] { go } : Host.SceneObjects().Where(o => o.transform.parent == null).ToArray()) Show(root, "", go != null);
                Host.Frame();
                break;
            case "model":
                GameObject model = ModelPooling.instance.GetObject(arg, Find("YaoGuai").transform);
                Console.WriteLine("model " + model.name + " under " + model.transform.parent.name + " at " + model.transform.localPosition);
                Host.Frame();
                break;
            case "send": SocketHelper.GetInstance().SendMessage(arg); System.Threading.Thread.Sleep(200); Host.Frame(); break;
            default: Console.WriteLine("commands: load SCENE, tap|down|up OBJ, key KEY, touch X Y, wait SECONDS, show [OBJ], model NAME, send TEXT, quit"); break;
        }
    }

    static void Inactive(GameObject go) { Console.WriteLine(go.name + " is not active"); }

    /// An object's name, or a path of names joined by /, each name the parent of the next.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // Matches from the last name upward through the parents, so a path need not start at a
        // root; the first match in SceneObjects order wins.
        return Host.SceneObjects().FirstOrDefault(go =>
        {
            Transform t = go.transform;
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != names[i]) return false;
            return true;
        });
    }

    static void Show(GameObject go, string indent, bool fields)
    {
        string text = indent + go.name + (go.activeSelf ? "" : " (inactive)");
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Image) text += "  sprite=" + (((Image)c).sprite ? ((Image)c).sprite.name : "none");
            if (c is Text) text += "  text=\"" + ((Text)c).text + "\"";
            if (c is Button) text += "  button " + (((Button)c).enabled ? "enabled" : "disabled");
            if (c is AudioSource) text += "  audio " + (((AudioSource)c).isPlaying ? "playing" : "stopped") + (((AudioSource)c).mute ? " muted" : "");
            if (c is Animator) text += "  animator" + string.Concat(Host.Bools((Animator)c).Select(b => " " + b.Key + "=" + b.Value));
        }
        if (fields && indent == "") text += "  position=" + go.transform.position + " forward=" + go.transform.forward;
        Console.WriteLine(text);
        // Public instance fields are listed only for scripts from outside the assembly that holds
        // Host; null values and empty collections are skipped, and other collections are joined
        // with commas.
        if (fields)
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().Where(b => b.GetType().Assembly != typeof(Host).Assembly))
                foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = f.GetValue(b);
                    if (value != null && !(value is ICollection && ((ICollection)value).Count == 0))
                        Console.WriteLine(indent + "  " + b.GetType().Name + "." + f.Name + " = " + (value is ICollection ? string.Join(", ", ((ICollection)value).Cast<object>()) : value));
                }
        foreach (Transform child in Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i)))
            Show(child.gameObject, indent + "  ", fields);
    }
}
