/*
 * Checks the command prompt by typing lines into a computer's console, as the player would.
 * Play.Run starts the computer if needed, opens its prompt, types the line and presses Return, and
 * Line adds the console text's prefix to an expected line. Tests for a task set the game's
 * CurrentTask by hand just before the command, so a counter one higher shows that the command's
 * completion check ran. Commands that only change a computer are checked through the computer's
 * own state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The command prompt and its commands.</summary>
public class PromptTests
{
    [Fact]
    public void PromptOpensRunsALineAndCloses()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        // The first use starts the computer and the second opens its prompt, which is the same
        // order that Run follows.
        s.Use(c.gameObject);
        List<string> opened = s.Use(c.gameObject);
        Assert.Contains(Line("Microsoft"), opened);
        Assert.Contains("Label: Computer1/User/Admin >", opened);
        List<string> ran = s.Run(c, "foo bar");
        Assert.Contains(Line("Computer1/User/Admin >foo bar"), ran);
        Assert.Contains(Line("Command foo bar is not recognized"), ran);
        s.Step("Escape");
        // Two frames of Horizontal=1 must bring the player to x 11, to 3 decimals, which shows
        // that Escape gave movement back.
        s.Step("Horizontal=1 2");
        Assert.Equal(11f, s.Player.transform.position.x, 3);
    }

    [Fact]
    public void EscapeWaitsForTheRunningCommand()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        s.Use(c.gameObject);
        s.Use(c.gameObject);
        s.Step("type deepscan");
        var none = new Dictionary<string, float>();
        // Return and Escape are sent in two frames straight after each other, each key both
        // pressed and held, with no axes. The result of deepscan still appears and movement stays
        // blocked, so the Escape did not close the running command.
        Engine.Frame(new[] { KeyCode.Return }, new[] { KeyCode.Return }, none);
        Engine.Frame(new[] { KeyCode.Escape }, new[] { KeyCode.Escape }, none);
        Assert.Contains(Line("No malware found"), s.Step(""));
        Assert.False(s.UI.CanPlayerMove());
    }

    [Fact]
    public void HelpPadsTitlesTo17()
    {
        Scene s = Start();
        List<string> shown = s.Run(s.Computers[0], "help");
        // "trblesht_ram/cpu" has 16 characters and still gets two spaces before its text, so every
        // description starts in the same column.
        Assert.Contains(Line("reset             Sets to the default state"), shown);
        Assert.Contains(Line("trblesht_ram/cpu  Finds and fixes the requested hardware"), shown);
    }

    [Fact]
    public void ShowListsProgramsInATable()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        List<string> all = s.Run(c, "show applications");
        // The name column is padded like AddPadding("Name", 10) and followed by " | ". Status is
        // eight wide, so "Active" gets two trailing spaces.
        Assert.Contains(Line("Name       | CPU | Memory | Disk | Network | Status  "), all);
        Assert.Contains(Line("CoinMiner  | 60  | 300    | 1    | 9       | Inactive"), all);
        // The words after show filter the list: services, active services, inactive applications
        // and startup programs. On the first computer, the inactive-services filter matches
        // nothing.
        Assert.Contains(Line("KeyLogger  | 3   | 40     | 1    | 2       | Inactive"), s.Run(c, "show services"));
        Assert.Contains(Line("Spooler    | 1   | 20     | 0    | 0       | Active  "), s.Run(c, "show active services"));
        Assert.Contains(Line("Maya       | 12  | 900    | 3    | 0       | Inactive"), s.Run(c, "show inactive applications"));
        Assert.Contains(Line("Chrome     | 5   | 400    | 1    | 6       | Active  "), s.Run(c, "show startup programs"));
        Assert.Contains(Line("No programs to show"), s.Run(c, "show inactive services"));
    }

    [Fact]
    public void StopKillAndStartChangeProgramsAndCompleteTasks8And12()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        // CurrentTask is set by hand, so the stop command is the only thing that can move it to 9.
        s.Game.CurrentTask = 8;
        s.Run(c, "install KeyLogger");
        Assert.Contains(Line("Service stopped"), s.Run(c, "stop KeyLogger"));
        Assert.Equal(9, s.Game.CurrentTask);
        s.Game.CurrentTask = 12;
        s.Run(c, "install CoinMiner");
        Assert.Contains(Line("Application killed"), s.Run(c, "kill CoinMiner"));
        Assert.Equal(13, s.Game.CurrentTask);
        // Starting a killed program makes it harmful and active again.
        Assert.Contains(Line("Application started"), s.Run(c, "start CoinMiner"));
        Assert.True(c.HasHarmfulApplications());
    }

    [Fact]
    public void ABadServiceStaysRunningOnTheOtherComputersWhenOneRestarts()
    {
        Scene s = Start();
        s.Game.CurrentTask = 7;
        // NextTask from 7 runs task 8's setup, which spreads harmful services over the computers.
        s.Game.NextTask();
        // Ten computers at 80% each, two services: some two computers get the same one.
        ComputerScript[] pair = s.Computers.Where(c => c.HasHarmfulServices())
            .GroupBy(c => c.InstalledPrograms.Find(p => p.IsHarmful).Name).First(g => g.Count() > 1).ToArray();
        // A safereboot clears only this computer's services. Task 8 stays open because the other
        // computer of the pair still runs one.
        s.Run(pair[0], "safereboot");
        Assert.False(pair[0].HasHarmfulServices());
        Assert.True(pair[1].HasHarmfulServices());
        Assert.Equal(8, s.Game.CurrentTask);
    }

    [Fact]
    public void DisablebgAndEnablebgChangeAutoRunAndCompleteTask21()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        s.Game.CurrentTask = 21;
        s.Run(c, "install Updater32");
        s.Run(c, "disablebg Updater32");
        Assert.False(c.HasHarmfulStartups());
        Assert.Equal(22, s.Game.CurrentTask);
        // Turning auto-run back on brings the harmful startup back, but the completed task does
        // not go back.
        s.Run(c, "enablebg Updater32");
        Assert.True(c.HasHarmfulStartups());
        Assert.Equal(22, s.Game.CurrentTask);
    }

    [Fact]
    public void ResetRootWifiCompletesTask5()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[0];
        s.Game.CurrentTask = 5;
        Assert.Contains(Line("Wifi reset."), s.Run(c, "reset root wifi"));
        Assert.True(c.IsInternetEnabled);
        Assert.Equal(6, s.Game.CurrentTask);
    }

    [Fact]
    public void DeepscanFindsAndCleanallRemovesTheMalwareOfTask7()
    {
        Scene s = Start();
        // With the key held at task 6, using the table completes that task. The malware of task 7
        // is then on Computers[6] and not on Computers[5].
        s.Game.CurrentTask = 6;
        s.Game.HasKey = true;
        s.Use(s.Table);
        ComputerScript infected = s.Computers[6];
        Assert.Contains(Line("No malware found"), s.Run(s.Computers[5], "deepscan"));
        // Only the end of the line is matched, because the count in front of it is not fixed.
        Assert.Contains(s.Run(infected, "deepscan"), l => l.EndsWith(" malware(s) found"));
        Assert.Contains(Line("Malware(s) removed"), s.Run(infected, "cleanall"));
        Assert.False(infected.HasMalware());
        Assert.Equal(8, s.Game.CurrentTask);
    }

    [Fact]
    public void ScanAndCleanRegistryCompleteTask15()
    {
        Scene s = Start();
        s.Game.CurrentTask = 14;
        // Using the door at task 14 completes it and leaves some computer with a bad registry.
        s.Use(s.Door);
        ComputerScript bad = s.Computers.Find(c => c.IsBadRegistry);
        Assert.Contains(s.Run(bad, "scan registry"), l => l.EndsWith("broken registeries found"));
        Assert.Contains(Line("Cleaned Succesfully"), s.Run(bad, "clean registry"));
        Assert.Equal(16, s.Game.CurrentTask);
        // A second clean or scan on the fixed registry reports that nothing is left.
        Assert.Contains(Line("Nothing to clean"), s.Run(bad, "clean registry"));
        Assert.Contains(Line("Nothing found"), s.Run(bad, "scan registry"));
    }

    [Fact]
    public void SaferebootRestartsAndFixesTheNoisyDriveOfTask16()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[1];
        // The noisy drive is set by hand, without task 16's own setup.
        c.IsNoisyHardDrive = true;
        s.Game.CurrentTask = 16;
        List<string> shown = s.Run(c, "safereboot");
        Assert.Contains(Line("Initializing...."), shown);
        Assert.Contains(Line("Reboot Succesful"), shown);
        Assert.False(c.IsNoisyHardDrive);
        Assert.Equal(17, s.Game.CurrentTask);
    }

    [Fact]
    public void CheckhealthReportsAndTroubleshootRepairsTheCpusOfTask13()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[5];
        // Device 0 is the one that "cpu" reports on in this computer.
        c.ConnectedHardwareDevices[0].Status = HardwareStatusEnum.Malfuntioning;
        s.Game.CurrentTask = 13;
        Assert.Contains(Line("cpu is Malfuntioning"), s.Run(c, "checkhealth cpu"));
        // checkhealth only reports; the task stays open until troubleshoot repairs the CPU.
        Assert.Equal(13, s.Game.CurrentTask);
        Assert.Contains(Line("Hardware working"), s.Run(c, "troubleshoot cpu"));
        Assert.True(c.IsCPUWorking());
        Assert.Equal(14, s.Game.CurrentTask);
    }

    [Fact]
    public void InstallAndUninstallChangeTheComputerAndMayaEverywhereCompletesTask25()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[2];
        // Computers[2] starts with Maya installed, so the uninstall succeeds before the install is
        // tried.
        Assert.Contains(Line("Maya uninstalled"), s.Run(c, "uninstall Maya"));
        Assert.False(c.HasMaya());
        s.Game.CurrentTask = 25;
        Assert.Contains(Line("Maya installed"), s.Run(c, "install Maya"));
        Assert.True(c.HasMaya());
        Assert.Equal(26, s.Game.CurrentTask);
    }

    [Fact]
    public void UpdateDriversCompletesTask23()
    {
        Scene s = Start();
        ComputerScript c = s.Computers[3];
        c.AreDriversUpTodate = false;
        s.Game.CurrentTask = 23;
        Assert.Contains(Line("Drivers updated"), s.Run(c, "update drivers"));
        Assert.Equal(24, s.Game.CurrentTask);
        // A second update finds nothing to do and prints a different line.
        Assert.Contains(Line("Drivers already up to date"), s.Run(c, "update drivers"));
    }

    /// <summary>
    /// Each line gets its own message. "update  drivers", with two spaces, is not recognized, and
    /// an empty line prints the empty command between two spaces.
    /// </summary>
    [Theory]
    [InlineData("show", "Command show needs additional information to use.")]
    [InlineData("show active", "Command show needs additional information to use.")]
    [InlineData("show applications now", "Command show has extra information.")]
    [InlineData("show startup programs now", "Command show has extra information.")]
    [InlineData("show active things", "Unknown command \"things\"")]
    [InlineData("show things", "Unknown command \"things\"")]
    [InlineData("reset root", "Command reset needs additional information to use.")]
    [InlineData("reset root wifi now", "Command reset has extra information.")]
    [InlineData("reset root lan", "Unkown Command root has extra information.")]
    [InlineData("stop", "Unable to execute command please check the syntax.")]
    [InlineData("kill Chrome now", "Unable to execute command please check the syntax.")]
    [InlineData("stop Nothing", "Unable to find application Nothing")]
    [InlineData("disablebg Nothing", "Unable to find application Nothing")]
    [InlineData("install Nothing", "Program \"Nothing\" cannot be identified")]
    [InlineData("uninstall AndroidStudio", "Program \"AndroidStudio\" is not installed")]
    [InlineData("checkhealth disk", "Hardware \"disk\" cannot be identified")]
    [InlineData("troubleshoot disk", "Hardware \"disk\" cannot be identified")]
    [InlineData("update  drivers", "Command update  drivers is not recognized")]
    [InlineData("help me", "Command help me is not recognized")]
    [InlineData("", "Command  is not recognized")]
    public void MissingExtraOrUnknownWordsAreReported(string command, string message)
    {
        Scene s = Start();
        // Each line runs on the first computer of a newly started scene.
        Assert.Contains(Line(message), s.Run(s.Computers[0], command));
    }
}
