// Plays the part that the Unity engine plays for the scripts in src/: builds the scenes in code, reads one
// command a line from standard input and runs frames in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Every object of the loaded scene, in creation order. Load clears the list, Make adds to it
    /// and Frame drops the destroyed objects after OnGUI, so messages reach only the current scene.
    /// </summary>
    public static List<GameObject> objects = new List<GameObject>();

    /// <summary>
    /// The index last passed to Load. Show prints it, and the tests read it to see which scene a
    /// frame switched to.
    /// </summary>
    public static int level;

    /// <summary>
    /// Reset to false by each Load, so the first Frame of a scene sends Start once, before Update.
    /// </summary>
    private static bool started;

    // Scene 1: the wheel and scheibe turn under the fixed pointer, each in 20 sectors of 18 degrees.
    private static GameObject wheel;

    private static GameObject scheibe;

    /// <summary>
    /// The 20 symbol_trigger objects, named "0" to "19". Each one's name is also its index here and
    /// its sector number.
    /// </summary>
    private static GameObject[] symbols;

    /// <summary>
    /// JA and NEIN. Enter picks one with sector % 2, so even sectors reach JA and odd sectors reach
    /// NEIN.
    /// </summary>
    private static GameObject[] answers;

    /// <summary>
    /// The Collider passed as the argument of every OnTriggerEnter that Enter sends.
    /// </summary>
    private static Collider pointer;

    /// <summary>
    /// The sector last seen under the pointer. Load sets it to 0, so a disc that starts in sector 0
    /// sends nothing on the first frame.
    /// </summary>
    private static int symbolSector;

    private static int answerSector;

    public static void Main(string[] args)
    {
        taf_mail.taf_url = Environment.GetEnvironmentVariable("TAF_URL") ?? taf_mail.taf_url;
        // A first argument that is not a number makes int.Parse throw before the loop starts.
        Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        // The loop ends when a command or a script sets Application.quit, or when input ends.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // Prints the failure and keeps reading. GetBaseException reaches the script's own
                // exception through the TargetInvocationException that reflection wraps around it.
                Console.WriteLine(e.GetBaseException().Message);
            }
        }
    }

    /// <summary>
    /// Each input command is one frame with that input.
    /// </summary>
    public static void Command(string line)
    {
        // Splitting into at most four parts keeps the spaces in the text of type: "type 1 2 a b"
        // types "a b". A command with too few words throws, and Main prints the error.
        var word = line.Split(' ', 4);
        switch (word[0])
        {
            case "space":
                // Frame clears this input after OnGUI, so the key counts for this one frame only.
                Input.keyDown = "space";
                Frame();
                break;
            case "tap":
                Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
                Frame();
                break;
            case "click":
                GUI.click = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
                Frame();
                break;
            case "type":
                GUI.typeAt = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
                GUI.typed = word[3];
                Frame();
                break;
            case "hit":
                // The hit runs inside the frame, after Update and the sector check and before
                // OnGUI.
                Frame(() => Hit(word[1], word[2]));
                break;
            case "frames":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(word[1]); i > 0; i--)
                {
                    Frame();
                }

                break;
            case "show":
                // Show and quit run no frame.
                Show();
                break;
            case "quit":
                Application.quit = true;
                break;
            default:
                Console.WriteLine("commands: space, tap, click X Y, type X Y TEXT, hit NAME OTHER, frames N, show, quit");
                break;
        }
    }

    public static void Load(int index)
    {
        // Clearing the request first keeps Frame from loading the same level again after this
        // load.
        Application.levelToLoad = null;
        objects.Clear();
        started = false;
        // With wheel null, Frame skips the sector check in every scene except scene 1.
        wheel = null;
        level = index;
        switch (index)
        {
            case 0:
                Add<ioo_start>(Make("menu"));
                break;
            case 1:
                var rotate = Add<click_rotate>(Make("rad"));
                rotate.entscheid_anzeigen = true;
                wheel = rotate.gameObject;
                scheibe = rotate.scheibe = Make("scheibe");
                rotate.fire = Make("fire");
                rotate.fire.active = false;
                rotate.symbol_cube = Make("symbol_cube");
                // The Renderer gives symbol_cube a material whose texture name Show prints.
                Add<Renderer>(rotate.symbol_cube);
                symbols = Enumerable.Range(0, 20).Select(i => Add<symbol_trigger>(Make(i.ToString())).gameObject).ToArray();
                answers = new[] { Add<trigger_JA>(Make("JA")).gameObject, Add<trigger_NEIN>(Make("NEIN")).gameObject };
                pointer = Add<Collider>(Make("kontakt"));
                symbolSector = answerSector = 0;
                break;
            case 2:
                Add<taf_mail>(Make("taf_mail"));
                break;
            case 3:
                Add<ioo_more>(Make("more"));
                break;
            case 4:
                Add<a>(Make("a"));
                Add<scheine_dreh>(Make("scheine_dreh"));
                Add<roll>(Make("roll"));
                var ball = Add<kontakt>(Make("kontakt"));
                // When kontakt is the other object of a hit, this gives Hit a Collider to pass.
                Add<Collider>(ball.gameObject);
                ball.reihe = Add<GUIText>(Make("reihe"));
                foreach (var number in new[] { "1", "2", "3" })
                {
                    Add<Collider>(Make(number)).gameObject.tag = "zahl";
                }

                break;
        }
    }

    /// <summary>
    /// Start once, Update, the physics step, OnGUI with this frame's input, then destroyed objects go and a
    /// level asked for is loaded.
    /// </summary>
    public static void Frame(Action physics = null)
    {
        // A fixed step of 1/60 s makes the motion per frame the same on every run.
        Time.deltaTime = 1f / 60;
        if (!started)
        {
            Send("Start");
            started = true;
        }

        Send("Update");
        if (wheel != null)
        {
            symbolSector = Enter(wheel, symbolSector, symbols);
            answerSector = Enter(scheibe, answerSector, answers);
        }

        // Runs before OnGUI, so controls drawn this frame already show the result of a hit.
        physics?.Invoke();
        // Cleared just before OnGUI, so after the frame the list holds only this frame's controls,
        // which Show prints.
        GUI.drawn.Clear();
        Send("OnGUI");
        // Destroyed objects are removed only now, so they still receive this frame's messages.
        objects.RemoveAll(o => o.destroyed);
        Input.touches = new Touch[0];
        Input.keyDown = null;
        GUI.click = GUI.typeAt = null;
        // A level asked for during the frame replaces the scene at the end. The next Frame then
        // sends Start to the new objects.
        if (Application.levelToLoad is int next)
        {
            Load(next);
        }
    }

    private static GameObject Make(string name)
    {
        var o = new GameObject(name);
        objects.Add(o);
        return o;
    }

    /// <summary>
    /// Adds T as Unity's serializer leaves a scene's component: no string null, every style set, and skins and
    /// symbol textures as blank placeholders.
    /// </summary>
    private static T Add<T>(GameObject o) where T : Component, new()
    {
        var component = o.AddComponent<T>();
        // Only public fields that are still null are filled. Value types are never null, and
        // fields that already have a value keep it.
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(component) == null))
        {
            if (field.FieldType == typeof(string))
            {
                field.SetValue(component, String.Empty);
            }
            else if (field.FieldType == typeof(GUIStyle))
            {
                field.SetValue(component, new GUIStyle());
            }
            else if (field.FieldType == typeof(GUISkin) || field.Name.StartsWith("symb_"))
            {
                // The placeholder takes the field's name. For example, a field named symb_2 holds
                // a texture named "symb_2", which is the name Show prints and the tests compare.
                var placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                placeholder.name = field.Name;
                field.SetValue(component, placeholder);
            }
        }

        return component;
    }

    private static void Send(string message, object value = null)
    {
        // The loop runs over a copy, so a handler that changes the list does not break it.
        foreach (var o in objects.ToArray())
        {
            o.SendMessage(message, value);
        }
    }

    /// <summary>
    /// The sector of the disc under the pointer; where it changed, the pointer enters its object.
    /// </summary>
    private static int Enter(GameObject disc, int last, GameObject[] sectors)
    {
        // Maps the unwrapped angle to a sector from 0 to 19 that counts down as the angle grows.
        // C# % keeps the sign, so z = 50 gives 310 / 18, which is sector 17, while z = -50 gives
        // 410 % 360 = 50, which is sector 2. The final % 20 keeps the index inside the range.
        int now = (int)((360 - (disc.transform.eulerAngles.z % 360)) % 360 / 18) % 20;
        // Only a change of sector sends a message, so a disc at rest does not enter the same
        // sector again.
        if (now != last)
        {
            sectors[now % sectors.Length].SendMessage("OnTriggerEnter", pointer);
        }

        return now;
    }

    private static void Hit(string name, string other)
    {
        // First throws when no object has that name, and Main prints the error. When names repeat,
        // the earliest object is used.
        var target = objects.First(o => o.name == name);
        var source = objects.First(o => o.name == other);
        // Both the collision message and the trigger message are sent, so a script receives
        // whichever one it handles. A source without a Collider passes null to the trigger.
        target.SendMessage("OnCollisionEnter", new Collision { gameObject = source });
        target.SendMessage("OnTriggerEnter", source.GetComponent<Collider>());
    }

    private static void Show()
    {
        Console.WriteLine("level " + level);
        // These are the controls drawn by the last frame's OnGUI.
        foreach (var control in GUI.drawn)
        {
            Console.WriteLine($"{control.kind} {control.style} \"{control.text}\" {control.rect}");
        }

        foreach (var o in objects)
        {
            var line = $"{o.name} active={o.active} angles={o.transform.eulerAngles}";
            var renderer = o.GetComponent<Renderer>();
            if (renderer != null)
            {
                // The texture part is empty when the material has no texture.
                line += " texture=" + renderer.material.mainTexture?.name;
            }

            var text = o.GetComponent<GUIText>();
            if (text != null)
            {
                line += $" text=\"{text.text}\"";
            }

            foreach (var script in o.GetComponents<MonoBehaviour>())
            {
                foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(string)))
                {
                    line += $" {field.Name}=\"{field.GetValue(script)}\"";
                }
            }

            Console.WriteLine(line);
        }
    }
}
