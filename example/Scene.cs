// The game's scene, made in code as Unity's loader would make it from the scene file: the objects
// the game needs, with their serialized fields set, and the step that runs frames on a line of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build creates every object of the scene and returns it, and Step then feeds that scene its input
/// one line at a time.
/// </summary>
public class Scene
{
    /// <summary>One message a notification: Messages[n] is sent when task n is completed.</summary>
    static readonly string[] Messages =
    {
        "Task 1: the internet is down. Turn the router off and on.",
        "Task 2: take the key and place it on the table.",
        "Task 3: turn on every computer.",
        "Task 4: leave the lab.",
        "Task 5: the wifi is off. Type reset root wifi on a computer.",
        "Task 6: take the key and place it on the table.",
        "Task 7: Computer7 has malware. Use deepscan and cleanall.",
        "Task 8: stop the harmful services on every computer.",
        "Task 9: leave the lab.",
        "Task 10: bring the XBox to the table.",
        "Task 11: some computers lost power. Plug them in and turn them on.",
        "Task 12: kill the harmful applications.",
        "Task 13: troubleshoot the broken CPUs.",
        "Task 14: leave the lab.",
        "Task 15: scan registry and clean registry where it is broken.",
        "Task 16: a hard drive is noisy. Use safereboot on its computer.",
        "Task 17: place the key on the table.",
        "Task 18: place the key on the table again.",
        "Task 20: leave the lab.",
        "Task 20: leave the lab.",
        "Task 21: disable the harmful startup programs with disablebg.",
        "Task 22: place the key on the table.",
        "Task 23: update drivers where they are outdated.",
        "Task 24: place the key on the table.",
        "Task 25: install Maya wherever it is missing.",
        "Task 26: leave the lab.",
        "Task 27: take the key and place it on the table.",
        "Task 28: install AndroidStudio on every computer.",
        "Task 29: turn the router off and on.",
        "Task 30: bring the XBox to the table.",
        "Task 31: leave the lab.",
        "All tasks done. Good work!",
    };

    /// <summary>
    /// Build sets these to the objects a host may want to reach afterwards; nothing in this class
    /// reads them again.
    /// </summary>
    public GameObject Player, Table, Router, Key, XBox, Door, InGamePanel, Phone, ScrollNp, ScrollMp, NotificationHolder, MessagePanel, ChatPanel, GuideBookPanel, ContentPanel, DisplayArea;
    /// <summary>
    /// Both lists get ten entries, Computer1 to Computer10 and PlugPoint1 to PlugPoint10, and
    /// Computers[i] has PlugPoints[i] as its ConnectedPoint.
    /// </summary>
    public readonly List<ComputerScript> Computers = new List<ComputerScript>();
    public readonly List<PlugPointScript> PlugPoints = new List<PlugPointScript>();
    public GameManager Game;
    public UIManager UI;
    public ProgramsObject Maya, AndroidStudio;

    /// <summary>
    /// Build runs while the engine is not playing, so no Awake or Start runs during it. On the
    /// first Step frame, Awake and then Start run for each MonoBehaviour in the order it was added
    /// here, so the order of the Add calls below sets their call order.
    /// </summary>
    public static Scene Build()
    {
        // Marks every component of an earlier scene destroyed and empties the engine's lists, so
        // only the objects made below take part in later frames and screen prints.
        Engine.Reset();
        var s = new Scene();

        // Local factory: name and Name get the same string, and the four floats go to the CPU,
        // memory, disk and network usage fields in that order.
        ProgramsObject Program(string name, ProgramTypeEnum type, float cpu, float memory, float disk, float network, bool harmful, bool autoRun) =>
            new ProgramsObject { name = name, Name = name, ProgramType = type, CPUUsage = cpu, MemoryUsage = memory, DiskUsage = disk, NetworkUsage = network, IsHarmful = harmful, AutoRun = autoRun };
        s.Maya = Program("Maya", ProgramTypeEnum.Application, 12, 900, 3, 0, false, false);
        s.AndroidStudio = Program("AndroidStudio", ProgramTypeEnum.Application, 15, 1200, 4, 1, false, false);
        ProgramsObject chrome = Program("Chrome", ProgramTypeEnum.Application, 5, 400, 1, 6, false, true);
        ProgramsObject spooler = Program("Spooler", ProgramTypeEnum.Service, 1, 20, 0, 0, false, true);
        // Two harmful programs per group: services, applications and startups. The startup pair
        // are the only programs that are both harmful and AutoRun. Each array also goes to
        // GameManager on its own.
        ProgramsObject[] badServices = { Program("KeyLogger", ProgramTypeEnum.Service, 3, 40, 1, 2, true, false), Program("BotNet", ProgramTypeEnum.Service, 9, 80, 0, 12, true, false) };
        ProgramsObject[] badApplications = { Program("CoinMiner", ProgramTypeEnum.Application, 60, 300, 1, 9, true, false), Program("AdPopup", ProgramTypeEnum.Application, 8, 150, 0, 4, true, false) };
        ProgramsObject[] badStartups = { Program("Updater32", ProgramTypeEnum.Application, 4, 60, 1, 3, true, true), Program("Toolbar", ProgramTypeEnum.Application, 3, 70, 0, 2, true, true) };
        // All ten programs, for UIManager's AllProgramList. At the start only Maya, Chrome and
        // Spooler are installed anywhere; AndroidStudio and the six harmful programs are in no
        // computer's list.
        var catalogue = new List<ProgramsObject> { s.Maya, s.AndroidStudio, chrome, spooler };
        catalogue.AddRange(badServices);
        catalogue.AddRange(badApplications);
        catalogue.AddRange(badStartups);

        // The player stands at x = 0 facing +z; the row of objects is two units ahead of it.
        s.Player = Obj("Player");
        // The camera is made while the player is still at the origin, so its local offset is zero.
        // Once the next line moves the player, the camera rides at the player's position, (0, 1,
        // 0).
        Obj("Camera", s.Player);
        s.Player.transform.position = new Vector3(0, 1, 0);
        // Measured from the start, the Table is 2 units away and the Router about 2.83, both under
        // InteractionRange 3; the Key at x = 4 is about 4.47 away.
        Add<PlayerController>(s.Player, new { MovementSpeed = 5f, Height = 1f, CrouchHeight = 0.5f, InteractionRange = 3f, RotationSpeed = 1f, MinXRotation = -80f, MaxXRotation = 80f });
        GameObject floor = Obj("Floor");
        // Centred at x = 24 with size 200, the floor spans x from -76 to 124 with its top at y =
        // 0. That puts it under the whole row, which ends at PlugPoint10, x = 48.
        floor.transform.position = new Vector3(24, -0.5f, 0);
        floor.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);

        // Row order along x: Table 0, Router 2, Key 4, XBox 6, Door 8, then the computers and plug
        // points from 10.
        s.Table = Box("Table", 0);
        Add<TableScript>(s.Table);
        s.Table.AddComponent<Renderer>().materials = new[] { new Material { name = "Wood" }, new Material { name = "Metal" } };
        Add<cakeslice.MaterialSwitcher>(s.Table, new { target = new Material { name = "Highlight" }, index = 1 });
        s.Router = Box("Router", 2);
        Add<ModemScript>(s.Router);
        s.Key = Box("Key", 4);
        Add<KeyPickUp>(s.Key);
        s.XBox = Box("XBox", 6);
        Add<KeyPickUp>(s.XBox);
        s.Door = Box("Door", 8);
        Add<ExitScript>(s.Door);
        // Computer i+1 sits at x = 10 + 4i and its plug point 2 units to its right; for i = 9 that
        // is Computer10 at 46 and PlugPoint10 at 48.
        for (int i = 0; i < 10; i++)
        {
            ComputerScript computer = Add<ComputerScript>(Box("Computer" + (i + 1), 10 + 4 * i));
            PlugPointScript plug = Add<PlugPointScript>(Box("PlugPoint" + (i + 1), 12 + 4 * i), new { IsOn = true });
            // Set after the plug exists. Position uses integer division, laying the ten computers
            // out as two rows of five: i = 0 gives (0, 1), i = 4 gives (4, 1), i = 5 gives (0, 2).
            Serialize(computer, new { ConnectedPoint = plug, Position = new Vector2(i % 5, 1 + i / 5) });
            computer.InstalledPrograms.AddRange(new[] { s.Maya, chrome, spooler });
            s.Computers.Add(computer);
            s.PlugPoints.Add(plug);
        }

        GameObject canvas = Obj("Canvas");
        s.InGamePanel = Obj("InGamePanel", canvas);
        GameObject prompt = Obj("CommandPromptPanel", canvas);
        GameObject scroll = Obj("ConsoleScroll", prompt);
        GameObject holder = Obj("ConsoleTextHolder", scroll);
        GameObject inputRow = Obj("InputRow", holder);
        Add<Text>(Obj("Label", inputRow));
        // Prefabs is inactive, so the templates under it are left out of the screen print, and
        // their components never wake, start or update.
        GameObject prefabs = Obj("Prefabs", null, false);
        s.UI = Add<UIManager>(Obj("UIManager"), new
        {
            InGamePanel = s.InGamePanel,
            CommandPromptPanel = prompt,
            MessageTextPrefab = Widget<Text>("MessageText", prefabs).gameObject,
            ConsoleTextPrefab = Widget<TextMeshProUGUI>("ConsoleText", prefabs).gameObject,
            MessageTextHolder = Obj("MessageTextHolder", s.InGamePanel).transform,
            ConsoleTextHolder = holder.transform,
            DisplayText = Widget<TextMeshProUGUI>("DisplayText", s.InGamePanel),
            CommandPromptInput = Add<InputField>(Obj("Input", inputRow)),
            ConsoleScroll = Add<ScrollRect>(scroll),
            InputFieldParent = inputRow,
            AllProgramList = catalogue,
        });

        s.Phone = Obj("Phone", canvas);
        s.Phone.AddComponent<Animator>();
        Text count = Widget<Text>("TotalNotificationcount", s.Phone);
        // ScrollNp, ScrollMp, the chat panel, GuideBookPanel and DisplayAreaPanel start inactive.
        // Nothing under them is printed, and buttons under them, including the eight topic buttons
        // under ContentPanel, cannot be clicked until something activates them.
        s.ScrollNp = Obj("ScrollNp", s.Phone, false);
        s.NotificationHolder = Obj("NotificationHolder", s.ScrollNp);
        s.ScrollMp = Obj("ScrollMp", s.Phone, false);
        s.MessagePanel = Obj("MessagePanel", s.ScrollMp);
        GameObject chatParent = Obj("MessagingPanelParent", s.Phone);
        s.ChatPanel = Obj("MessagingPanel", chatParent, false);
        s.GuideBookPanel = Obj("GuideBookPanel", s.Phone, false);
        s.ContentPanel = Obj("ContentPanel", s.GuideBookPanel);
        s.DisplayArea = Obj("DisplayAreaPanel", s.GuideBookPanel, false);
        GuideBook guide = Add<GuideBook>(s.Phone, new
        {
            Computer = "Turn a computer on with E once its plug point is on; E again opens its prompt.",
            SlowInternet = "Restart the router, or type reset root wifi.",
            BecomingSlow = "show active applications, then kill what is harmful.",
            HardDrive = "A noisy hard drive is fixed by safereboot.",
            FanNotWorking = "checkhealth fan, then troubleshoot fan.",
            SystemAutoRestart = "show startup programs, then disablebg what is harmful.",
            Wanted_UnwantedApplication = "install and uninstall programs by name.",
            CommandList = "Type help in a computer's prompt.",
            DisplayAreaPanel = s.DisplayArea,
            ContentPanel = s.ContentPanel,
            GuidbookPanel = s.GuideBookPanel,
            _UpdaterText = Widget<Text>("GuideText", s.DisplayArea),
        });
        // Each button is named for its topic so the host's click NAME can reach it. The foreach
        // variable is new on each pass, so every listener hands guide.click its own button.
        foreach (string topic in new[] { "Computerbtn", "SlowInternetbtn", "pcbecomingslowbtn", "NoisyHardDriveBtn", "Fannotworkingbtn", "SystemAutomatically", "Wanted_UnwantedApplication", "CommandList" })
        {
            GameObject button = Obj(topic, s.ContentPanel);
            button.AddComponent<Button>().onClick.AddListener(() => guide.click(button));
        }
        GameObject main = Obj("MainScreen", s.Phone);
        MainScreenManager screen = Add<MainScreenManager>(main, new { MainScreenPanel = main, NotificationPanel = s.NotificationHolder, MessagePanel = s.MessagePanel, GuidPanel = s.GuideBookPanel, ScrollMP = s.ScrollMp, ChatPanel = s.ChatPanel });
        foreach (string name in new[] { "Messages", "GuideBook", "Backbutton" })
        {
            GameObject button = Obj(name, main);
            button.AddComponent<Button>().onClick.AddListener(() => screen.Onclick(button));
        }

        // The phone's prefabs: a notification, and a message, each with a button that removes it.
        GameObject notification = Obj("Notification", prefabs);
        Obj("icon", notification);
        Widget<Text>("title", notification);
        Widget<Text>("message", notification);
        GameObject notificationButton = Obj("NotificationButton", notification);
        notificationButton.AddComponent<Button>().onClick.AddListener(notificationButton.AddComponent<NotficationBtn>().OnClick);
        GameObject message = Obj("Message", prefabs);
        Widget<Text>("title", message);
        Widget<Text>("message", message);
        Widget<Text>("time", message);
        GameObject messageButton = Obj("MessageButton", message);
        messageButton.AddComponent<Button>().onClick.AddListener(messageButton.AddComponent<Msgbtn>().OnClick);

        // test starts before GameManager: its Start hands the dialogue library to PhoneManager.
        test phone = Add<test>(s.Phone, new
        {
            _NewNotification = new NotificationObject { _messageTitle = "Supervisor", Type = NotificationObject.ApplicationType.MessageApp },
            _DialougeLibrary = new DialougesForNotification { Messages = Messages },
            NotificationHolder = s.NotificationHolder,
            Notificationsprefab = notification,
            NewNotificationMsgprefab = message,
            _MessagePanel = s.MessagePanel,
            _ContanctPanel = Obj("ContactPanel", s.Phone, false),
            MessagePrefab = Obj("MessagePrefab", prefabs),
            MessagingPanel = s.ChatPanel,
            MessagingPanelParent = chatParent,
            ScrollMp = s.ScrollMp,
            ScrollNp = s.ScrollNp,
            Phone = s.Phone,
            TotalNotificationcount = count,
        });
        // Added last, so its Awake and Start run after those of every other script in the scene.
        // Computers passes the scene's own list object, so the scene and GameManager share it.
        s.Game = Add<GameManager>(Obj("GameManager"), new
        {
            Key = s.Key,
            XBox = s.XBox,
            Computers = s.Computers,
            BadServices = badServices,
            BadApplications = badApplications,
            BadStartups = badStartups,
            MayaObj = s.Maya,
            AndroidStudio = s.AndroidStudio,
            _test = phone,
        });
        return s;
    }

    /// <summary>
    /// Runs one line of input: KeyCode names pressed in the first frame and held through the step,
    /// Horizontal, Vertical, Mouse X or Mouse Y=value held through it, a number of frames (1 if none), "type TEXT" or "click NAME".
    /// Then runs frames until no coroutine waits, and returns what changed on screen.
    /// </summary>
    public List<string> Step(string line)
    {
        var shown = new List<string>();
        var pressed = new HashSet<KeyCode>();
        var axes = new Dictionary<string, float>();
        int frames = 1;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the word type is typed as it stands, with outer spaces trimmed: "  type
        // reset root wifi " becomes "reset root wifi". A bare type appends an empty string.
        if (words.Length > 0 && words[0] == "type")
        {
            if (!Engine.Type(line.Trim().Substring(4).TrimStart())) shown.Add("No input field is focused");
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            // A click line needs exactly one name; "click a b" falls through to the else branch
            // and is read as keys and counts instead.
            if (!Engine.Click(words[1])) shown.Add("No active button " + words[1]);
        }
        else
        {
            // Axes are matched and cut out of the line before it is split, so the space in Mouse
            // X=2 does not break it into two words. A value that is not a float stays in the line
            // and goes on to the word loop.
            foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" })
            {
                Match m = Regex.Match(line, axis + @"=(\S+)");
                if (m.Success && float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                {
                    axes[axis] = value;
                    line = line.Remove(m.Index, m.Length);
                }
            }
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // The last number wins, so "W 3 5" runs five frames. A word that is neither a
                // number nor a KeyCode name is reported, but the frames still run.
                if (int.TryParse(word, out int n)) frames = n;
                else if (Enum.TryParse(word, out KeyCode key)) pressed.Add(key);
                else shown.Add("Unknown input " + word);
            }
        }
        // Keys count as pressed on the first frame only and as held on every frame: "W 5" presses
        // W in frame 0 and holds it through frames 0 to 4. A count of 0 or less runs none of these
        // frames.
        for (int f = 0; f < frames; f++) Engine.Frame(f == 0 ? pressed : new HashSet<KeyCode>(), pressed, axes);
        while (Engine.Waiting) Engine.Frame(new HashSet<KeyCode>(), new HashSet<KeyCode>(), new Dictionary<string, float>());
        // Only the difference between the screen now and at the previous Step is reported; states
        // in between are not.
        shown.AddRange(Engine.Changes());
        return shown;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // SetParent keeps the world position, and a new object sits at the origin. A child made
        // under an unrotated parent that has already moved therefore gets the opposite of the
        // parent's offset as its local position.
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>An object of the row: two units ahead of the player's start, with a box collider.</summary>
    static GameObject Box(string name, float x)
    {
        GameObject g = Obj(name);
        g.transform.position = new Vector3(x, 1, 2);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static T Widget<T>(string name, GameObject parent) where T : Component => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// The component is added before its fields are set. Since no Awake runs during Build, every
    /// field is in place by the first frame.
    /// </summary>
    static T Add<T>(GameObject g, object fields = null) where T : Component
    {
        T c = g.AddComponent<T>();
        if (fields != null) Serialize(c, fields);
        return c;
    }

    /// <summary>Sets fields by name, public or private [SerializeField], as Unity's loader does.</summary>
    static void Serialize(object target, object fields)
    {
        foreach (PropertyInfo p in fields.GetType().GetProperties())
        {
            FieldInfo f = null;
            // Walks from the target's own type up through its base types, because GetField on a
            // derived type does not return a base class's private fields. A name that matches no
            // field lets the walk reach a null type and throw, so each property name must match a
            // field exactly.
            for (Type t = target.GetType(); f == null; t = t.BaseType)
            {
                f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            // The value is stored as it is, with no conversion. A value of another type makes
            // SetValue throw, and an object such as a list is shared with its new owner rather
            // than copied.
            f.SetValue(target, p.GetValue(fields));
        }
    }
}
