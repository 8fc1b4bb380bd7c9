/*
 * Runs the in-game UI: it switches between the in-game panel and a console panel, and runs a small
 * text command shell against the computer held in ComputerScript.instance. ShowCommandPrompt opens
 * the console for that computer. Update starts the CheckCommand coroutine on Return and calls
 * CloseCommand on Escape. CheckCommand splits the typed line on spaces, prints output through
 * InsertCommand, changes computer, program and hardware state, and calls GameManager checks that
 * advance tasks. Console lines are children of ConsoleTextHolder placed before its last child,
 * which ClearConsole keeps, and the RunningCommand flag stops a second command or a close from
 * starting while a command is pausing.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts reach this component through it; if several exist, the last
    /// one to wake wins.
    /// </summary>
    public static UIManager instance;

    [SerializeField] GameObject InGamePanel;
    [SerializeField] GameObject CommandPromptPanel;

    [SerializeField] GameObject MessageTextPrefab;
    [SerializeField] GameObject ConsoleTextPrefab;

    [SerializeField] Transform MessageTextHolder;
    /// <summary>
    /// Holds one child per console line plus a final child that InsertCommand keeps last and
    /// ClearConsole never removes.
    /// </summary>
    [SerializeField] Transform ConsoleTextHolder;

    /// <summary>
    /// Status text, cleared in Awake and whenever the console opens; DisplayMessage replaces it.
    /// </summary>
    [SerializeField] TextMeshProUGUI DisplayText;
    [SerializeField] InputField CommandPromptInput;
    [SerializeField] ScrollRect ConsoleScroll;

    /// <summary>
    /// True while the console is open, and Update reads keys only when it is set; ShowCommandPrompt
    /// sets it and CloseCommand clears it.
    /// </summary>
    bool UsingPrompt = false;
    /// <summary>
    /// Hidden while a command runs, and shown again when the command ends or when safereboot
    /// reopens the prompt.
    /// </summary>
    [SerializeField] GameObject InputFieldParent;

    /// <summary>
    /// True while CheckCommand runs, so Escape and Return wait for it: its steps after a pause
    /// read ComputerScript.instance, which CloseCommand nulls.
    /// </summary>
    bool RunningCommand = false;

    /// <summary>
    /// Catalog of every known program: install looks names up here, and 'show applications' and
    /// 'show services' list it whether or not a program is installed.
    /// </summary>
    [SerializeField] List<ProgramsObject> AllProgramList;


    /// <summary>
    /// Awake runs before any Start, so the static instance is ready when other scripts start.
    /// </summary>
    private void Awake() {
        instance = this;
        DisplayText.text = "";
    }

    /// <summary>
    /// Starts with the in-game panel shown and the console hidden.
    /// </summary>
    private void Start() {
        ActivatePanel(InGamePanel);
    }

    /// <summary>
    /// Escape is checked first and returns, so pressing both keys in one frame only closes the
    /// console.
    /// </summary>
    private void Update() {
        if (UsingPrompt && !RunningCommand) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                CloseCommand();
                return;
            }

            if (Input.GetKeyDown(KeyCode.Return)) {
                StartCoroutine(CheckCommand());
            }
        }
    }

    /// <summary>
    /// Clears the console lines and forgets the computer. Before the console can be used again,
    /// ShowCommandPrompt must be called with ComputerScript.instance set, because it reads that
    /// object's name.
    /// </summary>
    public void CloseCommand() {
        ClearConsole();

        //reset variables
        UsingPrompt = false;
        ComputerScript.instance = null;

        ActivatePanel(InGamePanel);
    }

    /// <summary>
    /// Adds one console line. The new child is appended and then moved to childCount - 2, just
    /// before the last child: with [A, B, last], the new line lands at index 3 and moves to 2,
    /// giving [A, B, new, last].
    /// </summary>
    public void InsertCommand(string tex) {
        GameObject s = Instantiate(ConsoleTextPrefab, ConsoleTextHolder);
        s.GetComponent<TextMeshProUGUI>().text = tex;
        s.transform.SetSiblingIndex(ConsoleTextHolder.childCount - 2);
    }

    /// <summary>
    /// Runs one typed command over several frames. The line is split on single spaces, so 'update
    /// drivers' with two spaces gives three tokens and is not recognized, and an empty line gives
    /// one empty token that falls to the default case. Every match is an exact, case-sensitive
    /// string compare.
    /// </summary>
    IEnumerator CheckCommand() {
        // Set before the first yield, so Update, which keeps running in the following frames,
        // starts neither a second command nor CloseCommand.
        RunningCommand = true;
        InputFieldParent.SetActive(false);
        // One shared one-second pause, reused by every wait below.
        WaitForSeconds wait1 = new WaitForSeconds(1.0f);
        // The rest runs one frame later, with the input already hidden.
        yield return null;

        // Echoes the typed line after the same prompt text that ShowCommandPrompt builds from the
        // computer's object name.
        InsertCommand(string.Format("{0}/User/Admin >{1}", ComputerScript.instance.gameObject.name, CommandPromptInput.text));

        string[] commands = CommandPromptInput.text.Split(' ');

        switch (commands[0]) {
            case "update":
                // Needs exactly 'update drivers'. When drivers were out of date, the flag is set
                // before GameManager checks software, so that check sees the update.
                if (commands.Length == 2 && commands[1] == "drivers") {
                    InsertCommand("Checking Drivers.....");
                    yield return wait1;
                    if (ComputerScript.instance.AreDriversUpTodate) {
                        InsertCommand("Drivers already up to date");
                    }
                    else {
                        InsertCommand("Updating Drivers.....");
                        yield return wait1;
                        InsertCommand("Drivers updated");
                        ComputerScript.instance.AreDriversUpTodate = true;
                        GameManager.instance.CheckUpToDateSoftware();
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "clean":
                // Only a bad registry is cleaned. The task advances only when CurrentTask is 15,
                // and the flag is cleared after that check.
                if (commands.Length == 2 && commands[1] == "registry") {
                    InsertCommand("Checking Registry.....");
                    yield return wait1;
                    InsertCommand("Cleaning Registry.....");
                    if (ComputerScript.instance.IsBadRegistry) {
                        yield return wait1;
                        InsertCommand("Cleaned Succesfully");

                        if (GameManager.instance.CurrentTask == 15) {
                            GameManager.instance.NextTask();
                        }

                        ComputerScript.instance.IsBadRegistry = false;
                    }
                    else {
                        InsertCommand("Nothing to clean");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "scan":
                // Reads the registry flag but changes nothing. The count shown is random from 100
                // to 9998, since UnityEngine's int Random.Range excludes its maximum.
                if (commands.Length == 2 && commands[1] == "registry") {
                    InsertCommand("Checking Registry.....");
                    yield return wait1;
                    if (ComputerScript.instance.IsBadRegistry) {
                        InsertCommand((Random.Range(100, 9999) + "broken registeries found"));
                    }
                    else {
                        InsertCommand("Nothing found");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "help":
                // Prints each helpClass entry in order, with the title left-aligned to 17
                // characters: 'reset' gets 12 padding spaces, then the format adds one more space
                // before the summary.
                if (commands.Length < 2) {
                    foreach (HelpClass help in helpClass) {
                        InsertCommand(string.Format("{0} {1}", CustomFunctions.AddPadding(help.Title, 17), help.Summary));
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            // All argument checks happen in DisplayPrograms after the pause, so even a malformed
            // 'show' line waits a second.
            case "show":
                InsertCommand("Fetching Applications....");
                yield return wait1;
                DisplayPrograms(commands);
                break;
            // For stop and kill, ChangeProgramActive rejects a token count other than two only
            // after the pause. Just the second token is used, as an exact program name.
            case "stop":
                InsertCommand("Stopping service....");
                yield return wait1;
                ChangeProgramActive(commands, ProgramTypeEnum.Service, false);
                break;
            case "kill":
                InsertCommand("Killing application....");
                yield return wait1;
                ChangeProgramActive(commands, ProgramTypeEnum.Application, false);
                break;
            // No pause and no success line; ChangeAutoRun prints only on error.
            case "disablebg":
                ChangeAutoRun(commands, false);
                break;
            case "enablebg":
                ChangeAutoRun(commands, true);
                break;
            case "reset":
                // Only the exact three tokens 'reset root wifi' do anything. Airplane mode is
                // turned off and internet enabled before the pause, and the task advances only
                // when CurrentTask is 5.
                if (commands.Length < 3) {
                    InsertCommand("Command reset needs additional information to use.");
                }
                else if (commands.Length > 3) {
                    InsertCommand("Command reset has extra information.");
                }
                else {
                    if (commands[1] == "root") {
                        if (commands[2] == "wifi") {
                            ComputerScript.instance.IsAirplaneModeOn = false;
                            ComputerScript.instance.IsInternetEnabled = true;

                            InsertCommand("Reseting....");
                            yield return wait1;
                            InsertCommand("Wifi reset.");
                            if (GameManager.instance.CurrentTask == 5) {
                                GameManager.instance.NextTask();
                            }
                        }
                        else {
                            InsertCommand("Unkown Command " + commands[1] + " has extra information.");
                        }
                    }
                    else {
                        InsertCommand("Unkown Command " + commands[1] + " has extra information.");
                    }
                }
                break;
            case "deepscan":
                // Accepts only the bare word. When malware is present, the count shown is random
                // from 1000 to 9998.
                if (commands.Length < 2) {
                    InsertCommand("Scanning....");
                    yield return wait1;
                    if (ComputerScript.instance.HasMalware()) {
                        InsertCommand(Random.Range(1000, 9999) + " malware(s) found");
                    }
                    else {
                        InsertCommand("No malware found");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "cleanall":
                if (commands.Length < 2) {
                    InsertCommand("Cleaning....");
                    yield return wait1;

                    // Checked before RemoveAllMalware, so it sees the state before cleaning. The
                    // task advances here whatever CurrentTask is, and the removal message prints
                    // even when nothing was found.
                    if (ComputerScript.instance.HasMalware()) {
                        GameManager.instance.NextTask();
                    }

                    ComputerScript.instance.RemoveAllMalware();

                    InsertCommand("Malware(s) removed");
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "safereboot":
                // Restarts the computer, wipes the console and reopens the prompt through
                // ShowCommandPrompt, which shows the input again, sets UsingPrompt and starts
                // SelectInputField. RunningCommand stays true until the end, so keys are still
                // ignored in the meantime.
                if (commands.Length < 2) {
                    InsertCommand("Saving data....");
                    yield return wait1;
                    InsertCommand("Restarting....");
                    yield return wait1;
                    ComputerScript.instance.Restart();
                    ClearConsole();
                    InsertCommand("Initializing....");
                    ShowCommandPrompt();
                    yield return wait1;

                    InsertCommand("Reboot Succesful");

                    // The noisy flag is read before it is cleared, and the task advances only when
                    // CurrentTask is 16.
                    if (ComputerScript.instance.IsNoisyHardDrive && GameManager.instance.CurrentTask == 16) {
                        GameManager.instance.NextTask();
                    }

                    ComputerScript.instance.IsNoisyHardDrive = false;
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "start":
                // Unlike stop and kill, start checks the token count here, before the pause.
                if (commands.Length == 2) {
                    InsertCommand("Starting application....");
                    yield return wait1;
                    ChangeProgramActive(commands, ProgramTypeEnum.Application, true);
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "checkhealth":
                if (commands.Length == 2) {
                    // Matches a connected device by exact name and prints its status as the enum
                    // member name from Enum.GetName.
                    Hardware h = ComputerScript.instance.ConnectedHardwareDevices.Find(h => h.HardwareName == commands[1]);
                    if (h != null) {
                        InsertCommand(string.Format("Scanning {0}....", h.HardwareName));
                        yield return wait1;
                        InsertCommand(h.HardwareName + " is " + System.Enum.GetName(typeof(HardwareStatusEnum), h.Status));
                    }
                    else {
                        InsertCommand("Hardware \"" + commands[1] + "\" cannot be identified");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "troubleshoot":
                if (commands.Length == 2) {
                    Hardware h = ComputerScript.instance.ConnectedHardwareDevices.Find(h => h.HardwareName == commands[1]);
                    if (h != null) {
                        InsertCommand(string.Format("Scanning {0}....", h.HardwareName));
                        yield return wait1;
                        InsertCommand("Checking possible solutions....");
                        yield return wait1;
                        // Any device that is found is set to Working whatever its status was, and
                        // then GameManager checks the CPUs again.
                        h.Status = HardwareStatusEnum.Working;
                        InsertCommand("Hardware working");

                        GameManager.instance.CheckCPUs();
                    }
                    else {
                        InsertCommand("Hardware \"" + commands[1] + "\" cannot be identified");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "install":
                if (commands.Length == 2) {
                    // The lookup uses the full catalog, not the installed programs. The task
                    // checks compare object references with GameManager's assets and apply only
                    // when CurrentTask is 25 or 28.
                    ProgramsObject p = AllProgramList.Find(p => p.Name == commands[1]);

                    if (p == null) {
                        InsertCommand("Program \"" + commands[1] + "\" cannot be identified");
                    }
                    else {
                        InsertCommand(string.Format("Installing {0}....", p.Name));
                        yield return wait1;

                        // Installed first, so that the task checks see this copy.
                        ComputerScript.instance.InstallProgram(p);
                        if (GameManager.instance.CurrentTask == 25 && p == GameManager.instance.MayaObj) {
                            GameManager.instance.CheckMayaCopy();
                        }
                        else if (GameManager.instance.CurrentTask == 28 && p == GameManager.instance.AndroidStudio) {
                            GameManager.instance.CheckASCopy();
                        }

                        InsertCommand(commands[1] + " installed");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            case "uninstall":
                if (commands.Length == 2) {
                    // Only installed programs can be removed; the first one with that exact name
                    // is the one removed.
                    ProgramsObject p = ComputerScript.instance.InstalledPrograms.Find(p => p.Name == commands[1]);

                    if (p == null) {
                        InsertCommand("Program \"" + commands[1] + "\" is not installed");
                    }
                    else {
                        InsertCommand(string.Format("Uninstalling {0}....", p.Name));
                        yield return wait1;

                        ComputerScript.instance.RemoveProgram(p);
                        InsertCommand(commands[1] + " uninstalled");
                    }
                }
                else {
                    InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                }
                break;
            default:
                InsertCommand("Command " + CommandPromptInput.text + " is not recognized");
                break;
        }

        // Every path out of the switch reaches this point, so after any command, recognized or
        // not, the input comes back, the typed text is cleared and RunningCommand is reset.
        InputFieldParent.SetActive(true);
        // Focuses the input and scrolls the console to the bottom at the end of this frame.
        StartCoroutine(SelectInputField());

        CommandPromptInput.text = "";
        // The blank line leaves a gap before the next command's echo.
        InsertCommand("");
        RunningCommand = false;
    }

    /// <summary>
    /// Destroys every console line except the last child. Unity defers Destroy to the end of the
    /// frame, so childCount and the GetChild indices stay fixed during the loop: with four
    /// children, indices 0 to 2 are destroyed.
    /// </summary>
    private void ClearConsole() {
        int totalNumberOfChildren = ConsoleTextHolder.childCount;
        for (int i = 0; i < (totalNumberOfChildren - 1); i++) {
            Destroy(ConsoleTextHolder.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Needs exactly two tokens. Matches an installed program of the given type, by exact name,
    /// that is not already in the state asked for.
    /// </summary>
    private void ChangeProgramActive(string[] comms, ProgramTypeEnum progType, bool activeState) {
        if (comms.Length < 2 || comms.Length > 2) {
            InsertCommand("Unable to execute command please check the syntax.");
        }
        else {
            // A program already in the requested state does not match, so killing an inactive
            // application reports 'Unable to find application', just as an unknown name does.
            ProgramsObject p = ComputerScript.instance.InstalledPrograms.Find(p => p.IsActive != activeState && p.ProgramType == progType && p.Name == comms[1]);
            // Unity's bool conversion on the ScriptableObject is false for null.
            if (p) {
                p.IsActive = activeState;

                switch (progType) {
                    case ProgramTypeEnum.Application:
                        InsertCommand("Application " + (activeState ? "started" : "killed"));
                        // The task checks run only when CurrentTask is 12 for applications or 8
                        // for services. The service check runs before its message and the
                        // application check after.
                        if (GameManager.instance.CurrentTask == 12) {
                            GameManager.instance.CheckComputersForHarmfulApplications();
                        }
                        break;
                    case ProgramTypeEnum.Service:
                        if (GameManager.instance.CurrentTask == 8) {
                            GameManager.instance.CheckComputersForHarmfulServices();
                        }
                        InsertCommand("Service " + (activeState ? "started" : "stopped"));
                        break;
                    default:
                        break;
                }
            }
            else {
                InsertCommand("Unable to find application " + comms[1]);
            }
        }
    }

    /// <summary>
    /// Sets AutoRun on the first installed program with that exact name, of any type and whatever
    /// its current value, and prints nothing on success. The GameManager startup check runs after
    /// every successful change, whatever the current task.
    /// </summary>
    private void ChangeAutoRun(string[] comms, bool run) {
        if (comms.Length < 2 || comms.Length > 2) {
            InsertCommand("Unable to execute command please check the syntax.");
        }
        else {
            ProgramsObject p = ComputerScript.instance.InstalledPrograms.Find(p => p.Name == comms[1]);
            if (p) {
                p.AutoRun = run;
                GameManager.instance.CheckComputersForHarmfulStartups();
            }
            else {
                InsertCommand("Unable to find application " + comms[1]);
            }
        }
    }

    /// <summary>
    /// The help command prints these entries in this order. Titles are padded to 17 columns, and
    /// the longest title is 16 characters.
    /// </summary>
    private HelpClass[] helpClass = new HelpClass[]
    {
        new HelpClass(){Title = "reset", Summary = "Sets to the default state"},
        new HelpClass(){Title = "root", Summary = "Points to the main machine"},
        new HelpClass(){Title = "show", Summary = "Displays the requested list"},
        new HelpClass(){Title = "stop", Summary = "Stops the requested service"},
        new HelpClass(){Title = "kill", Summary = "Kills the requested application"},
        new HelpClass(){Title = "disable", Summary = "Disables background autorun programs"},
        new HelpClass(){Title = "deepscan", Summary = "Scans for malware and adware"},
        new HelpClass(){Title = "cleanall", Summary = "Cleans all the requested files"},
        new HelpClass(){Title = "safereboot", Summary = "Saves everything before rebooting"},
        new HelpClass(){Title = "start", Summary = "Instantiates a program"},
        new HelpClass(){Title = "checkhealth", Summary = "Check the health of the requested hardware"},
        new HelpClass(){Title = "trblesht_ram/cpu", Summary = "Finds and fixes the requested hardware"},
        new HelpClass(){Title = "install", Summary = "Install application or service"},
        new HelpClass(){Title = "uninstall", Summary = "Remove application or service"},
    };

    /// <summary>
    /// Accepts two or three tokens. 'applications' and 'services' take no third token and list the
    /// full catalog. 'active' and 'inactive' need 'applications' or 'services', and 'startup' needs
    /// 'programs'; these list only installed programs. Each error prints one line and returns
    /// before the table.
    /// </summary>
    private void DisplayPrograms(string[] paras) {
        if (paras.Length < 2) {
            InsertCommand("Command show needs additional information to use.");
        }
        else if (paras.Length > 3) {
            InsertCommand("Command show has extra information.");
        }
        else {
            List<ProgramsObject> progs = new List<ProgramsObject>();
            switch (paras[1]) {
                case "applications":
                    if (paras.Length > 2) {
                        InsertCommand("Command show has extra information.");
                        return;
                    }
                    
                    progs = AllProgramList.FindAll(p => p.ProgramType == ProgramTypeEnum.Application);
                    break;
                case "services":
                    if (paras.Length > 2) {
                        InsertCommand("Command show has extra information.");
                        return;
                    }

                    progs = AllProgramList.FindAll(p => p.ProgramType == ProgramTypeEnum.Service);
                    break;
                case "active":
                    if (paras.Length < 3) {
                        InsertCommand("Command show needs additional information to use.");
                        return;
                    }
                    else if (paras[2] == "applications") {
                        progs = ComputerScript.instance.InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Application && p.IsActive == true);
                    }
                    else if (paras[2] == "services") {
                        progs = ComputerScript.instance.InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Service && p.IsActive == true);
                    }
                    else {
                        InsertCommand("Unknown command \"" + paras[2] + "\"");
                        return;
                    }
                    break;
                case "inactive":
                    if (paras.Length < 3) {
                        InsertCommand("Command show needs additional information to use.");
                        return;
                    }
                    else if (paras[2] == "applications") {
                        progs = ComputerScript.instance.InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Application && p.IsActive == false);
                    }
                    else if (paras[2] == "services") {
                        progs = ComputerScript.instance.InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Service && p.IsActive == false);
                    }
                    else {
                        InsertCommand("Unknown command \"" + paras[2] + "\"");
                        return;
                    }
                    break;
                case "startup":
                    if (paras.Length < 3) {
                        InsertCommand("Command show needs additional information to use.");
                        return;
                    }
                    else if (paras[2] == "programs") {
                        // Only applications with AutoRun are listed as startup programs; services
                        // are left out.
                        progs = ComputerScript.instance.InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Application && p.AutoRun == true);
                    }
                    else {
                        InsertCommand("Unknown command \"" + paras[2] + "\"");
                        return;
                    }
                    break;
                default:
                    InsertCommand("Unknown command \"" + paras[1] + "\"");
                    return;
            }

            if (progs.Count == 0) {
                InsertCommand("No programs to show");
                return;
            }

            // Column widths are 10, 3, 6, 4, 7 and 8, so only Name and Status are padded in the
            // header. Rows use the same widths, but values are never cut, so a longer value shifts
            // the rest of its row: a CPU usage of 12.5 prints as four characters in a three-wide
            // column.
            InsertCommand(string.Format("{0} | {1} | {2} | {3} | {4} | {5}",
                CustomFunctions.AddPadding("Name", 10),
                CustomFunctions.AddPadding("CPU", 3),
                CustomFunctions.AddPadding("Memory", 6),
                CustomFunctions.AddPadding("Disk", 4),
                CustomFunctions.AddPadding("Network", 7),
                CustomFunctions.AddPadding("Status", 8)));

            foreach (ProgramsObject program in progs) {
                InsertCommand(CustomFunctions.AddPadding(program.Name, 10) + " | " 
                    + CustomFunctions.AddPadding(program.CPUUsage.ToString(), 3) + " | "
                    + CustomFunctions.AddPadding(program.MemoryUsage.ToString(), 6) + " | "
                    + CustomFunctions.AddPadding(program.DiskUsage.ToString(), 4) + " | "
                    + CustomFunctions.AddPadding(program.NetworkUsage.ToString(), 7) + " | "
                    + CustomFunctions.AddPadding((program.IsActive ? "Active" : "Inactive"), 8));
            }

        }
    }


    /// <summary>
    /// Opens the console for ComputerScript.instance, which must already be set, because its object
    /// name becomes the prompt label. That label is the Text on the first child of the input
    /// field's parent. Banner lines are appended to whatever lines the console already holds.
    /// </summary>
    public void ShowCommandPrompt() {
        InsertCommand("Microsoft");
        InsertCommand("Something cool");
        InsertCommand("");
        InputFieldParent.SetActive(true);

        UsingPrompt = true;
        DisplayText.text = "";
        CommandPromptInput.transform.parent.GetChild(0).GetComponent<Text>().text = string.Format("{0}/User/Admin >", ComputerScript.instance.gameObject.name);

        StartCoroutine(SelectInputField());

        ActivatePanel(CommandPromptPanel);
    }

    /// <summary>
    /// Waits for the end of the frame, then focuses the input field and sets the scroll position to
    /// 0, the bottom, so the newest lines show.
    /// </summary>
    IEnumerator SelectInputField() {
        yield return new WaitForEndOfFrame();
        CommandPromptInput.ActivateInputField();
        ConsoleScroll.verticalNormalizedPosition = 0f;
    }

    /// <summary>
    /// True only while the in-game panel is active in the hierarchy, which also needs its parents
    /// active; opening the console hides that panel.
    /// </summary>
    public bool CanPlayerMove() {
        return InGamePanel.activeInHierarchy;
    }

    /// <summary>
    /// Adds a message line under MessageTextHolder and destroys it after Duration seconds.
    /// </summary>
    public void ShowText(MessageObject m) {
        GameObject mes = Instantiate(MessageTextPrefab, MessageTextHolder);
        mes.GetComponent<Text>().text = m.Message;

        Destroy(mes, m.Duration);
    }

    public void DisplayMessage(string s) {
        DisplayText.text = s;
    }

    /// <summary>
    /// Hides both panels, then shows g; passing null leaves both hidden.
    /// </summary>
    private void ActivatePanel(GameObject g) {
        InGamePanel.SetActive(false);
        CommandPromptPanel.SetActive(false);

        g?.SetActive(true);
    }
}

/// <summary>
/// One help entry: a command title and its one-line summary.
/// </summary>
public class HelpClass {
    public string Title;
    public string Summary;
}
