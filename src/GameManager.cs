/*
 * Drives the task sequence. CurrentTask starts at 0 and Start calls NextTask at once, so play
 * begins at task 1. Each NextTask call logs and reports the finished task, increments the counter,
 * and runs the setup for the new task, such as showing the key or XBox object or planting faults
 * on random computers. Other scripts call NextTask when a player action completes a task, or call
 * a Check method, which advances only when every computer in the list passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GameObject Key;
    [SerializeField] private GameObject XBox;
    public int CurrentTask = 0;
    public static GameManager instance;
    public bool HasKey = false;
    [SerializeField] private List<ComputerScript> Computers;
    [SerializeField] private ProgramsObject[] BadServices;
    [SerializeField] private ProgramsObject[] BadApplications;
    [SerializeField] private ProgramsObject[] BadStartups;
    public ProgramsObject MayaObj;
    public ProgramsObject AndroidStudio;
    public test _test;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Key.SetActive(false);
        XBox.SetActive(false);
        NextTask();
    }

    public void NextTask()
    {
        Debug.Log("Task " + CurrentTask + " completed");
        CurrentTask++;
        // The argument is the number of the task just finished, since CurrentTask was already
        // incremented; the first call from Start passes 0.
        _test.NotifiationManager(CurrentTask-1);
        switch (CurrentTask)
        {
            // Showing the key also clears HasKey, so TableScript accepts a key only after it is
            // picked up again.
            case 2:
                Key.SetActive(true);
                HasKey = false;
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                Key.SetActive(true);
                HasKey = false;
                break;

            case 7:
                // Computers[6] needs at least seven computers in the list. The planted program is
                // typed as malware, so HasMalware and RemoveAllMalware find it.
                Computers[6].InstallProgram(new ProgramsObject() { IsHarmful = true, Name = "Power Malware", ProgramType = ProgramTypeEnum.Malware });
                break;
            case 8:
                for (int i = 0; i < Computers.Count; i++)
                {
                    // Each computer independently has an 80% chance of getting one bad service, so
                    // some may get none. Each gets its own copy, so stopping it on one computer
                    // leaves it running on the others.
                    if (Random.Range(0, 100) < 80)
                    {
                        Computers[i].InstallProgram(Instantiate(BadServices[Random.Range(0, BadServices.Length)]));
                    }
                }
                break;
            case 9:
                break;
            case 10:
                HasKey = false;
                XBox.SetActive(true);
                break;
            case 11:
                foreach (var item in Computers)
                {
                    // Random.Range(0, 100) yields 0 to 99, so each plug goes off with 30% chance.
                    // StartComputer calls CheckAllComputersOn during task 11, so the task ends
                    // once every computer is running again.
                    if (Random.Range(0, 100) < 30)
                    {
                        item.ConnectedPoint.IsOn = false;
                    }
                }
                break;
            case 12:
                // Only computers whose Position.x is exactly 1 or 3 are candidates, each with a
                // 30% chance.
                foreach (var item in Computers.FindAll(c => c.Position.x == 1 || c.Position.x == 3))
                {
                    if (Random.Range(0, 100) < 30)
                    {
                        item.InstallProgram(Instantiate(BadApplications[Random.Range(0, BadApplications.Length)]));
                    }
                }
                break;
            case 13:

                foreach (var item in Computers.FindAll(c => c.Position.y == 2))
                {
                    // Every computer with Position.y equal to 2 gets its index-0 CPU entry marked
                    // faulty, which CheckCPUs later counts.
                    item.ConnectedHardwareDevices[0].Status = HardwareStatusEnum.Malfuntioning;
                }
                break;
            case 14:
                break;
            case 15:
                // The int overload of Random.Range excludes the upper bound, so the index runs
                // from 0 to Count - 1.
                Computers[Random.Range(0, Computers.Count)].IsBadRegistry = true;
                break;
            case 16:
                Computers[Random.Range(0, Computers.Count)].IsNoisyHardDrive = true;
                break;
            case 17:
                Key.SetActive(true);
                HasKey=false;
                break;
            case 18:
                Key.SetActive(true);
                HasKey=false;
                break;
            case 19:
                // The extra increment moves straight on to task 20 in the same call. Case 20 does
                // not run, and the notification reported only task 18.
                CurrentTask++;
                break;
            case 20:
                break;
            case 21:
                for (int i = 0; i < Computers.Count; i++)
                {
                    if (Random.Range(0, 100) < 50)
                    {
                        // Each computer has a 50% chance, and Instantiate gives each one its own
                        // copy of the startup program.
                        Computers[i].InstallProgram(Instantiate(BadStartups[Random.Range(0, BadStartups.Length)]));
                    }
                }
                break;
            case 22:
                break;
            case 23:
                // The upper bound is exclusive, so with 10 computers amnt is 3 to 6. Picks can
                // repeat, so fewer distinct computers than amnt may end up outdated.
                int amnt =  Random.Range(3, Computers.Count-3);
                for (int i = 0; i < amnt; i++)
                {
                    Computers[Random.Range(0, Computers.Count)].AreDriversUpTodate = false;
                }
                break;
            case 24:
                break;
            case 25:
                foreach (var item in Computers)
                {
                    // The && short-circuits, so a random number is drawn only for computers
                    // holding MayaObj. Each loses it with 40% chance, and CheckMayaCopy waits
                    // until every computer has it again.
                    if(item.InstalledPrograms.Contains(MayaObj) && Random.Range(0, 100) < 40)
                    {
                        item.RemoveProgram(MayaObj);
                    }
                }
                break;
            case 26:
                break;
            case 27:
                Key.SetActive(true);
                HasKey = false;
                break;
            case 28:
                break;
            case 29:
                break;
            case 30:
                XBox.SetActive(true);
                HasKey = false;
                break;
            case 31:
                break;
        }
    }

    /// <summary>
    /// Like each Check method below, this counts passing computers and advances only when the count
    /// equals the list size. An empty list therefore passes at once.
    /// </summary>
    public void CheckAllComputersOn()
    {
        int computersOn = 0;
        foreach(ComputerScript item in Computers)
        {
            if (item.IsOn)
            {
                computersOn++;
            }
        }
        if(Computers.Count == computersOn)
        {
            NextTask();
        }
    }

    public void CheckComputersForHarmfulServices()
    {
        // The task moves on only when every computer is clean.
        int cleanComputers = 0;
        foreach (ComputerScript item in Computers)
        {
            if(!item.HasHarmfulServices())
            {
                cleanComputers++;
                Debug.Log(item.gameObject.name);
            }
        }
        if(Computers.Count == cleanComputers)
        {
            NextTask();
        }
    }
    public void CheckComputersForHarmfulApplications()
    {
        int cleanComputers = 0;
        foreach (ComputerScript item in Computers)
        {
            if (!item.HasHarmfulApplications())
            {
                cleanComputers++;
            }
        }
        if (Computers.Count == cleanComputers)
        {
            NextTask();
        }
    }
    public void CheckComputersForHarmfulStartups()
    {
        int cleanComputers = 0;
        foreach (ComputerScript item in Computers)
        {
            if (!item.HasHarmfulStartups())
            {
                cleanComputers++;
            }
        }
        if (Computers.Count == cleanComputers)
        {
            NextTask();
        }
    }

    /// <summary>
    /// Passes when every computer's index-0 hardware is Working again, undoing task 13.
    /// </summary>
    public void CheckCPUs()
    {
        int workingCPUs = 0;
        foreach (ComputerScript item in Computers)
        {
            if (item.IsCPUWorking())
            {
                workingCPUs++;
            }
        }
        if (Computers.Count == workingCPUs)
        {
            NextTask();
        }
    }

    /// <summary>
    /// Only the AreDriversUpTodate flag is counted; task 23 clears it on some computers.
    /// </summary>
    public void CheckUpToDateSoftware()
    {
        int upToDateComputers = 0;
        foreach (ComputerScript item in Computers)
        {
            if (item.AreDriversUpTodate)
            {
                upToDateComputers++;
            }
        }
        if (Computers.Count == upToDateComputers)
        {
            NextTask();
        }
    }
    /// <summary>
    /// Passes only when every computer holds MayaObj, reversing task 25's random removals.
    /// </summary>
    public void CheckMayaCopy()
    {
        int computersWithMaya = 0;
        foreach (ComputerScript item in Computers)
        {
            if (item.HasMaya())
            {
                computersWithMaya++;
            }
        }
        if (Computers.Count == computersWithMaya)
        {
            NextTask();
        }
    }
    /// <summary>
    /// Passes only when every computer holds the GameManager.AndroidStudio program object.
    /// </summary>
    public void CheckASCopy()
    {
        int computersWithAndroidStudio = 0;
        foreach (ComputerScript item in Computers)
        {
            if (item.HasAndroidStudio())
            {
                computersWithAndroidStudio++;
            }
        }
        if (Computers.Count == computersWithAndroidStudio)
        {
            NextTask();
        }
    }
}
