// The start: plays the game's scenes from scene 0, one typed command a line (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Start(0);
// The loop ends at the end of input or once Application.Quit sets Engine.quit; Frames checks the
// same flag, so a long hold or wait also stops there.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    // An exception from a command, including one thrown by a game script inside a frame, is
    // printed and the next line is read.
    try { Host.Run(line); }
    catch (Exception e) { Console.WriteLine("error: " + e); }
}

public static class Host
{
    public static void Run(string line)
    {
        // RemoveEmptyEntries makes runs of spaces harmless; a blank line gives no words, so
        // FirstOrDefault is null and the null case does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // For example "hold Space+LeftArrow 30" plays 30 frames with both keys held; a bad key
            // name or count falls through to default.
            case "hold" when words.Length == 3 && Keys(words[1], out KeyCode[] keys) && int.TryParse(words[2], out int frames):
                Frames(frames, keys);
                break;
            case "press" when words.Length == 2 && Keys(words[1], out KeyCode[] key) && key.Length == 1:
                Engine.Frame(key);
                // The empty frame releases the key, so GetKeyDown is true in the first frame and
                // GetKeyUp in the second.
                Engine.Frame();
                break;
            case "click" when words.Length == 1:
                Engine.Frame(null, true);
                // The button is down in the first frame and up in this one, the only frame where
                // GetMouseButtonUp(0) is true.
                Engine.Frame();
                break;
            case "button" when words.Length == 2 && Find(words[1])?.GetComponent<Button>() is Button button:
                button.Click();
                Engine.Frame();
                break;
            case "wait" when words.Length == 2 && int.TryParse(words[1], out int waited):
                Frames(waited);
                break;
            case "look" when words.Length == 1:
                Look();
                break;
            default:
                Console.WriteLine("unknown command, key or button: " + line);
                break;
        }
    }

    // The active object of that name.
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    static bool Keys(string names, out KeyCode[] keys)
    {
        string[] split = names.Split('+');
        // Names must match KeyCode names exactly; with "Space+Foo" only one of two parts parses,
        // so the lengths differ and the method returns false.
        keys = split.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>).ToArray();
        return keys.Length == split.Length;
    }

    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame(keys);
    }

    static void Look()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0} [{1}] at {2} angle {3:0.0}",
                o.name, o.tag, (Vector2)o.transform.position, o.transform.rotation.eulerAngles.z);
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                line += " velocity " + body.velocity;
            if (o.GetComponent<Button>() is Button button)
                line += button.interactable ? " interactable" : " not interactable";
            if (o.GetComponent<ParticleSystem>() is ParticleSystem particles)
                line += (particles.isPlaying ? " playing" : " not playing") + (particles.emission.enabled ? " emitting" : " not emitting");
            string off = string.Join(", ", o.GetComponents<Behaviour>().Where(c => !c.enabled).Select(c => c.GetType().Name));
            if (off != "")
                line += " off: " + off;
            Console.WriteLine(line);
        }
    }
}
