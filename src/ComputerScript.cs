/*
 * Models one in-game computer: a list of installed program objects, a fixed hardware list, and
 * fault flags that GameManager's task steps switch on. Power follows a PlugPointScript. Clicked
 * starts the computer only while its plug is on, and OnLookAt clears IsOn when the plug is found
 * off. Starting sets each program's active state to its AutoRun flag, and stopping deactivates
 * them all. The Has and Is queries scan the lists for GameManager's all-computers checks, which
 * advance the task once every computer passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComputerScript : InteractionScript
{
    public List<ProgramsObject> InstalledPrograms = new List<ProgramsObject>();
    [SerializeField] private float MaxCPUUsage;
    [SerializeField] private float MaxMemoryUsage;
    [SerializeField] private float MaxDiskUsage;
    [SerializeField] private float MaxNetworkUsage;

    [HideInInspector] public bool IsAirplaneModeOn = false;
    [HideInInspector] public bool IsInternetEnabled = false;
    [HideInInspector] public bool IsNoisyHardDrive = false;
    [HideInInspector] public bool AreDriversUpTodate = true;
    [HideInInspector] public bool IsOn = false;
    [HideInInspector] public bool IsConnected = true;
    [HideInInspector] public bool IsBadRegistry = false;

    /// <summary>
    /// Static, so all computers share one value. Clicked points it at the running computer the
    /// player just opened, before the command prompt is shown.
    /// </summary>
    public static ComputerScript instance;

    /// <summary>
    /// Index 0 must stay the CPU entry, because IsCPUWorking and GameManager's task 13 address the
    /// CPU by position, not by HardwareName.
    /// </summary>
    public List<Hardware> ConnectedHardwareDevices = new List<Hardware>
    {
        new Hardware { HardwareName = "cpu", Status = HardwareStatusEnum.Working },
        new Hardware { HardwareName = "gpu", Status = HardwareStatusEnum.Working },
        new Hardware { HardwareName = "ram", Status = HardwareStatusEnum.Working },
        new Hardware { HardwareName = "fan", Status = HardwareStatusEnum.Working }
    };
    public PlugPointScript ConnectedPoint;
    public Vector2 Position;

    void Start()
    {
        IsOn = false;    
    }

    /// <summary>
    /// The program becomes active at once, even if the computer is off; the next StartComputer
    /// resets it to its AutoRun value.
    /// </summary>
    public void InstallProgram(ProgramsObject prog)
    {
        prog.IsActive = true;
        InstalledPrograms.Add(prog);
    }

    public void RemoveProgram(ProgramsObject prog)
    {
        // List.Remove drops only the first matching entry and does nothing if the program is
        // absent.
        InstalledPrograms.Remove(prog);
    }

    public void RemoveAllMalware()
    {
        // FindAll returns a separate list, so entries can be removed from InstalledPrograms inside
        // the loop; enumerating InstalledPrograms itself while removing would throw
        // InvalidOperationException.
        foreach (ProgramsObject prog in InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Malware))
        {
            InstalledPrograms.Remove(prog);
        }
    }

    public void Restart()
    {
        // Stopping first deactivates every program, then StartComputer reactivates only the
        // AutoRun ones.
        StopComputer();
        StartComputer();
    }

    public void StartComputer()
    {
        IsOn = true;
        foreach (ProgramsObject prog in InstalledPrograms)
        {
            prog.IsActive = prog.AutoRun;
        }
        // During tasks 3 and 11 this start may be the last one needed, so GameManager recounts and
        // advances when every computer is on.
        if(GameManager.instance.CurrentTask==3|| GameManager.instance.CurrentTask == 11)
        {
            GameManager.instance.CheckAllComputersOn();
        }

    }
    public void StopComputer()
    {
        IsOn = false;

        foreach (ProgramsObject prog in InstalledPrograms)
        {
            prog.IsActive = false;
        }
    }
    public bool HasMalware()
    {

        return InstalledPrograms.Find(p => p.ProgramType == ProgramTypeEnum.Malware) != null;
    }
    public float GetCPUUsage()
    {
        // Usage starts from a base of 1 and adds every installed program, active or not; for
        // example, programs using 10 and 5 give 16. Memory and disk usage follow the same rule.
        float usage = 1.0f;

        foreach (ProgramsObject prog in InstalledPrograms)
        {
            usage += prog.CPUUsage;
        }

        return usage;
    }
    public float GetMemoryUsage()
    {
        float usage = 1.0f;

        foreach (ProgramsObject prog in InstalledPrograms)
        {
            usage += prog.MemoryUsage;
        }

        return usage;
    }
    public float GetDiskUsage()
    {
        float usage = 1.0f;

        foreach (ProgramsObject prog in InstalledPrograms)
        {
            usage += prog.DiskUsage;
        }

        return usage;
    }
    public float GetNetworkUsage()
    {
        // Unlike CPU, memory and disk, network usage has no base load, so an empty program list
        // gives 0.
        float usage = 0.0f;

        foreach (ProgramsObject prog in InstalledPrograms)
        {
            usage += prog.NetworkUsage;
        }

        return usage;
    }
    public override void Clicked()
    {
        if (IsOn)
        {
            instance = this;
            UIManager.instance?.ShowCommandPrompt();
        }
        else if(ConnectedPoint.IsOn)
        {
            // Reached only while the computer is off: it starts only if its plug point is on,
            // otherwise the click just refreshes the prompt.
            StartComputer();
        }
        // Runs after any state change so the text matches the new IsOn value, e.g. "Press E to
        // Interact with" right after a start.
        ShowText();
    }

    private void ShowText()
    {
        UIManager.instance?.DisplayMessage((IsOn ? "Press E to Interact with "  : "Press E to Turn On ") + gameObject.name);
    }
    public override void OnLookAt()
    {
        // Losing power only clears IsOn here; programs keep their IsActive values until the next
        // start or stop.
        if (!ConnectedPoint.IsOn)
        {
            IsOn = false;
        }
        ShowText();
    }

    public bool HasHarmfulServices()
    {
        // Only active services count, so a harmful service whose IsActive is false does not fail
        // the check.
        foreach(ProgramsObject prog in InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Service && p.IsActive))
        {
            if (prog.IsHarmful)
            {
                return true;
            }
        }
        return false;
    }
    public bool HasHarmfulApplications()
    {
        foreach (ProgramsObject prog in InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Application && p.IsActive))
        {
            if (prog.IsHarmful)
            {
                return true;
            }
        }
        return false;
    }
    public bool HasHarmfulStartups()
    {
        // Startups are applications flagged AutoRun, running or not, so a harmful one counts until
        // its AutoRun is cleared or it is removed.
        foreach (ProgramsObject prog in InstalledPrograms.FindAll(p => p.ProgramType == ProgramTypeEnum.Application && p.AutoRun))
        {
            if (prog.IsHarmful)
            {
                return true;
            }
        }
        return false;
    }
    public bool IsCPUWorking()
    {
        // Index 0 is the "cpu" entry of the default hardware list.
        return (ConnectedHardwareDevices[0].Status == HardwareStatusEnum.Working);
    }
    public bool HasMaya()
    {
        // Looks for the program held in GameManager.MayaObj, which task 25 removes from some
        // computers at random.
        return InstalledPrograms.Contains(GameManager.instance.MayaObj);
    }
    public bool HasAndroidStudio()
    {
        return InstalledPrograms.Contains(GameManager.instance.AndroidStudio);
    }
}
/// <summary>
/// Plain data entry pairing a hardware name with its status; GameManager changes Status directly.
/// </summary>
public class Hardware
{
    public string HardwareName;
    public HardwareStatusEnum Status;
}
