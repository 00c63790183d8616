// The start: builds the scene, starts it, and plays the game from commands read one a line from
// standard input until `quit` or the end of input. What the game logs goes to standard output.
//   click NAME    a tap on the active object NAME (no click when its UIButton is disabled)
//   touch X Y     a finger down at screen pixels (640 x 1066, origin bottom left)
//   drag X Y      the finger moves there
//   release       the finger is lifted
//   key NAME      a key pressed and released (Escape is the back key)
//   wait SECONDS  runs the game that long
//   show          prints what the screen shows
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
    /// <summary>Frames run at this fixed step, which is also FixedUpdate's.</summary>
    public const float Step = 0.02f;

    public Host(string saveFolder)
    {
        Directory.CreateDirectory(saveFolder);
        EngineLoop.Reset();
        Application.persistentDataPath = Path.GetFullPath(saveFolder);
        Scene.Build();
        EngineLoop.StartScene();
    }

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        var host = new Host(args.Length > 0 ? args[0] : "save");
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line)) { }
    }

    public void Frames(float seconds)
    {
        for (int i = 0; i < (int)Math.Round(seconds / Step); i++) EngineLoop.Frame(Step);
    }

    /// <summary>Runs one command; false at quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "wait": Frames(number(1)); return true;
                case "show": Console.Write(Show()); return true;
                case "touch": Input.Touch(number(1), number(2)); break;
                case "drag": Input.Drag(number(1), number(2)); break;
                case "release": Input.Release(); break;
                case "click": Click(words[1]); break;
                case "key":
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Input.PressKey(key);
                    EngineLoop.Frame(Step);
                    Input.ReleaseKey(key);
                    break;
                default: Console.WriteLine("unknown command: " + line); return true;
            }
            EngineLoop.Frame(Step);
        }
        catch (Exception e)
        {
            EngineLoop.Errors.Add(e.ToString());
            Console.WriteLine("[exception] " + e);
        }
        return true;
    }

    static void Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return; }
        var button = target.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) { Console.WriteLine(name + " is disabled"); return; }
        target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The renderer's stand-in: each active object that shows something and is on screen (not
    /// moved off it, nor pushed behind the camera as the hidden loader is), with its label text,
    /// sprite or texture and whether its button is disabled.
    /// </summary>
    public static string Show()
    {
        var text = new StringBuilder();
        foreach (var go in EngineLoop.Objects.Where(o => o.activeInHierarchy))
        {
            var p = go.transform.position * (1 / Scene.UiScale);
            if (go.transform.parent != null && (p.x < -340 || p.x > 340 || p.y < -553 || p.y > 553 || p.z > 500)) continue;
            var label = Drawn(go.GetComponent<UILabel>());
            var sprite = Drawn(go.GetComponent<UISprite>());
            var texture = Drawn(go.GetComponent<UITexture>());
            var button = go.GetComponent<UIButton>();
            if (label == null && sprite == null && texture == null && button == null) continue;
            text.Append(go.name);
            if (label != null) text.Append(" \"" + label.text.Replace("\n", "\\n") + "\"");
            if (sprite != null) text.Append(" sprite=" + sprite.spriteName);
            if (texture != null) text.Append(" texture=" + (texture.mainTexture == null ? "none" : texture.mainTexture.name));
            if (button != null) text.Append(button.isEnabled ? " [button]" : " [disabled button]");
            text.AppendLine();
        }
        return text.ToString();
    }

    static T Drawn<T>(T widget) where T : UIWidget { return widget != null && widget.enabled ? widget : null; }
}
