/*
 * Plays the game from console lines: Main loads build index 0, then hands each line to Command
 * until input ends or Application.quitting sets quit. Each command ends with one Frame, which
 * sends OnTriggerStay for the current zone before the engine frame. Drive and Hit stand in for
 * physics: they move the Player-tagged object by its transform and send trigger and collision
 * messages by name. zone is the state they share; it is set when a drive ends on an object with a
 * Collider, and cleared by Start and by the next drive. Look prints what is shown, then asks each
 * object to draw its gizmos.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the game from typed commands, one a line, doing the host's part as Unity would: frames at
/// 50 a second, and the trigger and collision messages of the bus.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds per frame, so 50 frames a second; "wait 1.5" runs (int)(1.5 * 50) = 75 frames.
    /// </summary>
    const float Step = 0.02f;
    /// <summary>
    /// registered keeps Start from adding the build list and the quitting handler twice.
    /// </summary>
    static bool registered, quit;
    // What the bus is inside of.
    static GameObject zone;

    public static void Main()
    {
        Start(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>Loads a scene of the build list and runs it up to its first Update.</summary>
    public static void Start(int buildIndex)
    {
        if (!registered)
        {
            registered = true;
            Scenes.Register();
            Application.quitting += () => quit = true;
        }
        // The load destroys the old scene's objects, so no trigger messages go to a stale zone.
        zone = null;
        SceneManager.LoadScene(buildIndex);
        // Engine.Frame does a pending load last, after the frame's scripts, so the new scene's
        // Start and Update run only in the second frame.
        Engine.Frame(Step);
        Engine.Frame(Step);
    }

    /// <summary>Runs one command; each ends with one frame.</summary>
    public static void Command(string line)
    {
        // At most two parts: "tap Level1" gives "tap" and the name "Level1"; with no argument,
        // name is empty.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1].Trim() : "";
        // number stays 0 where the argument is not a number, so a bare "wait" runs no frames; the
        // invariant culture reads "0.5" alike everywhere.
        float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        switch (words[0])
        {
            case "wait":
                for (int i = (int)(number * 50); i > 0; i--)
                {
                    Frame();
                }
                break;
            case "tap":
                Tap(name);
                break;
            case "drive":
                Drive(name);
                break;
            case "hit":
                Hit(name);
                break;
            case "swipe":
                // The touch begins at (400, 300) for one frame, moves by DX during the closing
                // frame below, and is cleared after it.
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(400, 300) } };
                Engine.Frame(Step);
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(400 + number, 300) } };
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: wait S, tap NAME, drive NAME, hit NAME, swipe DX, look");
                break;
        }
        // A destroyed object tests false, so first, taken before the frame, shows whether that
        // frame loaded a scene.
        GameObject first = Engine.Objects.FirstOrDefault();
        Frame();
        Input.touches = new Touch[0];
        if (first != null && !first)
        {
            // A new scene was loaded: one more frame starts it.
            Engine.Frame(Step);
        }
    }

    static GameObject Bus => GameObject.FindWithTag("Player");

    // Active, and on no canvas that is switched off.
    static bool Shown(GameObject go)
    {
        // Walks up to the root: a disabled Canvas anywhere above hides the object even though
        // activeInHierarchy stays true.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled)
            {
                return false;
            }
        }
        return go.activeInHierarchy;
    }

    /// <summary>
    /// Of several objects sharing a name, such as each dialog's MainMenu button, only a shown one
    /// matches.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && Shown(g));

    static void Frame()
    {
        Trigger("OnTriggerStay");
        Engine.Frame(Step);
    }

    static void Tap(string name)
    {
        // A shown button that is not interactable, such as a locked level, is refused like a
        // missing one; the click is invoked directly, with no pointer events.
        Button button = Engine.Objects.Where(g => g.name == name && Shown(g))
            .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
        if (button == null)
        {
            Console.WriteLine($"can't tap {name}");
            return;
        }
        button.onClick.Invoke();
    }

    // The bus and the zone touch while both are there with their colliders on.
    static void Trigger(string message)
    {
        GameObject bus = Bus;
        if (zone && bus && zone.activeInHierarchy && zone.GetComponent<Collider>().enabled && bus.GetComponent<Collider>().enabled)
        {
            bus.SendMessage(message, zone.GetComponent<Collider>());
            zone.SendMessage(message, bus.GetComponent<Collider>());
        }
    }

    // A bus held still by the game (paused, or parked) does not move.
    static void Drive(string name)
    {
        GameObject bus = Bus, target = Find(name);
        // Paused time or a kinematic Rigidbody refuses the drive, and no message is sent.
        if (!bus || !target || Time.timeScale == 0 || bus.GetComponent<Rigidbody>().isKinematic)
        {
            Console.WriteLine($"the bus can't drive to {name} now");
            return;
        }
        // The old zone gets its exit first and is cleared, so no OnTriggerStay goes out during the
        // drive.
        Trigger("OnTriggerExit");
        zone = null;
        Vector3 from = bus.transform.position;
        for (int i = 1; i <= 50; i++)
        {
            // Read each frame, so a moving target is followed; the bus turns only about the
            // vertical axis, and at i = 50 it stands on the target.
            Vector3 to = target.transform.position;
            bus.transform.LookAt(new Vector3(to.x, from.y, to.z));
            bus.transform.position = from + (to - from) * (i / 50f);
            Engine.Frame(Step);
        }
        // Only a target with a Collider becomes the zone; others get no enter.
        zone = target.GetComponent<Collider>() != null ? target : null;
        Trigger("OnTriggerEnter");
    }

    static void Hit(string name)
    {
        GameObject bus = Bus, target = Find(name);
        if (!bus || !target)
        {
            Console.WriteLine($"the bus can't hit {name}");
            return;
        }
        // Enter, a frame, then exit, a frame, each sent both ways; the bus does not move.
        foreach (string message in new[] { "OnCollisionEnter", "OnCollisionExit" })
        {
            bus.SendMessage(message, new Collision { transform = target.transform });
            target.SendMessage(message, new Collision { transform = bus.transform });
            Engine.Frame(Step);
        }
    }

    // What the player sees, then the path lines that the editor draws.
    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Engine.Objects.Where(Shown))
        {
            if (go.GetComponent<Text>() is Text text)
            {
                Console.WriteLine($"{go.name}: \"{text.text}\"");
            }
            if (go.GetComponent<Button>() is Button button)
            {
                string sprite = go.GetComponent<Image>().sprite?.name;
                Console.WriteLine($"{go.name}: button{(button.interactable ? "" : ", locked")}{(sprite == null ? "" : $" [{sprite}]")}");
            }
            else if (go.GetComponent<Image>() is Image image)
            {
                Console.WriteLine($"{go.name}: [{image.sprite?.name}]");
            }
            if (go.GetComponent<Slider>() is Slider slider)
            {
                // Invariant, so a value of 37.24 prints as "37.2 of 100", with a dot.
                Console.WriteLine(FormattableString.Invariant($"{go.name}: {slider.value:0.#} of {slider.maxValue}"));
            }
            if (go.GetComponent<Camera>() is Camera camera && camera.enabled)
            {
                Console.WriteLine($"{go.name}: camera at {go.transform.position}, angles {go.transform.eulerAngles}");
            }
            if (go.GetComponent<MeshRenderer>() is MeshRenderer mesh)
            {
                string where = go.tag == "Player" ? $"bus at {go.transform.position}, " : "";
                Console.WriteLine($"{go.name}: {where}{string.Join(", ", mesh.materials.Select(m => m.mainTexture?.name))}");
            }
        }
        foreach (GameObject go in Engine.Objects)
        {
            // Goes to every object still in the scene, shown or not.
            go.SendMessage("OnDrawGizmos");
        }
    }
}
