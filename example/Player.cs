// The start: does the Unity player's part for the scripts in src/Assets and no more. It lays out the
// four scenes as the editor would have, runs frames and takes the typed commands that the README lists.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Player
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Load(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    /// <summary>
    /// Clears every object not marked kept, then builds the scene. Build appends after the kept
    /// ones, so Skip(kept) picks out only the new objects. The list is taken before any message, so
    /// objects created during Awake or Start get neither. Kept objects get no second Awake or
    /// Start.
    /// </summary>
    public static void Load(int index)
    {
        GameObject.scene.RemoveAll(o => !o.kept);
        int kept = GameObject.scene.Count;
        Build(index);
        var fresh = GameObject.scene.Skip(kept).ToList();
        // All new objects get Awake before any gets Start. Safe wraps each call, so one failing
        // script does not stop the rest.
        fresh.ForEach(o => Safe(() => o.SendMessage("Awake")));
        fresh.ForEach(o => Safe(() => o.SendMessage("Start")));
    }

    /// <summary>
    /// Index 0 is the title and index 2 the end screen. Every other index builds the run:
    /// playerMove with HP 100 and gage 0 for index 1, playerBonus with a full gage otherwise.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            var title = new GameObject("title");
            title.AddComponent<button>();
            title.AddComponent<Exit>();
            title.AddComponent<start_button>();
            title.AddComponent<reset>();
            var help = new GameObject("help");
            // Built inactive, so Find and the state line skip it until something sets it active.
            help.SetActive(false);
            title.AddComponent<keyhelp>().Building = help;
            var info = title.AddComponent<information>();
            // Three rows of grade, name and score labels, named grade1 to score3.
            for (int i = 0; i < 3; i++)
            {
                info.gradeT[i] = Label("grade" + (i + 1));
                info.nameT[i] = Label("name" + (i + 1));
                info.scoreT[i] = Label("score" + (i + 1));
            }
            new GameObject("DataManager").AddComponent<DataManager>();
        }
        else if (index == 2)
        {
            var over = new GameObject("over");
            over.AddComponent<finalscore>().score = Label("final");
            var info = over.AddComponent<information>();
            info.gradenumber = Field("grade");
            info.name = Field("name");
            info.phonenumber = Field("phone");
        }
        else
        {
            new GameObject("map").AddComponent<MapMove>();
            var player = new GameObject("player");
            player.AddComponent<Rigidbody2D>();
            if (index == 1)
            {
                var move = player.AddComponent<playerMove>();
                move.JumpPower = 10;
                move.HPbar = Bar("HP", 100);
                move.gage = Bar("gage", 0);
            }
            else
            {
                var bonus = player.AddComponent<playerBonus>();
                bonus.JumpPower = 10;
                bonus.gage = Bar("gage", 100);
            }
            new GameObject("score").AddComponent<Game_M>().Score_T = Label("kcal");
        }
    }

    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static InputField Field(string name)
    {
        return new GameObject(name).AddComponent<InputField>();
    }

    /// <summary>
    /// maxValue is set before value because the setter clamps to minValue..maxValue. With the
    /// default maxValue of 1, Bar("HP", 100) would give 1.
    /// </summary>
    static Slider Bar(string name, float value)
    {
        var slider = new GameObject(name).AddComponent<Slider>();
        slider.maxValue = 100;
        slider.value = value;
        return slider;
    }

    // runs one typed command, loads the scene asked for, and returns the state line
    public static string Command(string line)
    {
        // At most three parts, so the last keeps its spaces: "type name Kim Lee" gives "type",
        // "name", "Kim Lee".
        var words = line.Split(' ', 3);
        string arg = words.Length > 1 ? words[1] : "";
        Safe(() =>
        {
            switch (words[0])
            {
                // Seconds divided by the 0.02 frame length and rounded: "wait 1" runs 50 frames,
                // "wait 0.02" one. Zero or negative runs none, and text that is not a number is
                // printed by Safe.
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(arg) / 0.02f); i > 0; i--)
                    {
                        Frame();
                    }
                    break;
                case "jump":
                    // Frame clears the key after the Updates, so the key is down for exactly one
                    // frame.
                    Input.keyDown = KeyCode.Space;
                    Frame();
                    break;
                case "land":
                    // A short-lived object tagged Land is passed as the collision, then removed
                    // from the scene.
                    var ground = new GameObject("ground") { tag = "Land" };
                    GameObject.Find("player").SendMessage("OnCollisionStay2D", new Collision2D { transform = ground.transform });
                    GameObject.Destroy(ground);
                    break;
                case "eat":
                    // The item object is named and tagged by the argument and passed as the
                    // trigger's collider.
                    var item = new GameObject(arg) { tag = arg };
                    GameObject.Find("player").SendMessage("OnTriggerEnter2D", item.AddComponent<Collider2D>());
                    break;
                case "type":
                    GameObject.Find(arg).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                    break;
                default:
                    // Any other first word is a method name sent to the object named by the
                    // argument; "BUTTON title" calls BUTTON on every component of title that has
                    // it.
                    GameObject.Find(arg).SendMessage(words[0]);
                    break;
            }
        });
        // A scene asked for during the command is loaded before the state is read, so the line
        // shows the new scene.
        LoadAsked();
        // Active objects in list order, each as name and value; TrimEnd drops the trailing space
        // when the value is empty, as in "title".
        return string.Join(" | ", GameObject.scene.Where(o => o.activeSelf).Select(o => (o.name + " " + Value(o)).TrimEnd()));
    }

    static void Frame()
    {
        Time.deltaTime = 0.02f;
        // Snapshot, so Updates may add or remove objects; a scene asked for in one Update is only
        // loaded after every Update of the frame.
        foreach (var o in GameObject.scene.Where(o => o.activeSelf).ToList())
        {
            Safe(() => o.SendMessage("Update"));
        }
        Input.keyDown = null;
        LoadAsked();
    }

    static void LoadAsked()
    {
        int index = SceneManager.requested;
        // Reset before Load, so a LoadScene called during the new scene's Awake or Start is kept
        // for the next check instead of being overwritten.
        SceneManager.requested = -1;
        if (index >= 0)
        {
            Load(index);
        }
    }

    static string Value(GameObject o)
    {
        var body = o.GetComponent<Rigidbody2D>();
        // Checked in order: Text, InputField, Slider with one decimal (86 gives "86.0"), the map's
        // x position, the body's vertical velocity, else empty.
        return o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text ?? o.GetComponent<Slider>()?.value.ToString("0.0")
            ?? (o.name == "map" ? o.transform.position.x.ToString("0.0") : body != null ? "vy " + body.velocity.y : "");
    }

    // as in Unity, an exception in a script is printed and the game goes on
    static void Safe(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
