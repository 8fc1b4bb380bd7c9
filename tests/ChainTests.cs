/*
 * Plays every task of the game in one scene, from the first router use to the last door, letting
 * each random setup decide what must be fixed. PlayTheChain drives the player only through Play's
 * Use, Run and WalkTo helpers. After each step, its local Then asserts the task counter, so a
 * failure stops at the first step that did not complete its task. The console is captured for the
 * whole run so the completion lines can be checked afterwards, together with the counter and the
 * phone's notifications.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Tasks 1 to 31 played in order, whatever the random setups pick.</summary>
public class ChainTests
{
    [Fact]
    public void AllTasksPlayInOrderToTheEnd()
    {
        // Console.Out is restored in the finally block, so a failed step does not leave the
        // console writing into this log for later tests.
        var log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Scene s;
        try
        {
            s = global::Play.Start();
            PlayTheChain(s);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The counter ends one past the last task, and no completion line for task 19 is logged,
        // which matches the jump from 18 to 20 asserted after the second key carry.
        Assert.Equal(32, s.Game.CurrentTask);
        Assert.Contains("Task 31 completed", log.ToString());
        Assert.DoesNotContain("Task 19 completed", log.ToString());
        Assert.Equal(31, PhoneManager.Instance._NotificationList.Count);
        Assert.Equal(31, s.NotificationHolder.transform.childCount);
        // The entry at index 30, the 31st and last, holds the closing message.
        Assert.Equal("All tasks done. Good work!", PhoneManager.Instance._NotificationList[30]._Message);
    }

    static void PlayTheChain(Scene s)
    {
        // Asserts the counter after a step, so each call names the task the previous steps should
        // have led to.
        void Then(int task) => Assert.Equal(task, s.Game.CurrentTask);
        // Picks the key or the box up with one use, then puts it down on the table with a second
        // use.
        void Carry(GameObject key)
        {
            s.Use(key);
            s.Use(s.Table);
        }
        // Only computers that the check picks get the command, so how many runs happen depends on
        // the random setup.
        void OnEach(Func<ComputerScript, bool> needs, string command)
        {
            foreach (ComputerScript c in s.Computers)
            {
                if (needs(c)) s.Run(c, command);
            }
        }
        // Runs the command on each harmful program left; where the setup picked none, a plain
        // program's change is what makes the check run.
        void Clean(int task, Predicate<ProgramsObject> harmful, string command, string plain)
        {
            foreach (ComputerScript c in s.Computers)
            {
                foreach (ProgramsObject p in c.InstalledPrograms.FindAll(harmful))
                {
                    // FindAll returns a list made before any command runs, so the task and the
                    // program are checked again; once the task has moved on, no more commands are
                    // sent.
                    if (s.Game.CurrentTask == task && harmful(p)) s.Run(c, command + " " + p.Name);
                }
            }
            if (s.Game.CurrentTask == task) s.Run(s.Computers[0], plain);
        }

        // Two uses of the router take the game from task 1 to task 2.
        s.Use(s.Router);
        s.Use(s.Router);
        Then(2);
        Carry(s.Key);
        Then(3);
        // Each computer is used once, which completes task 3.
        foreach (ComputerScript c in s.Computers) s.Use(c.gameObject);
        Then(4);
        s.Use(s.Door);
        Then(5);
        s.Run(s.Computers[0], "reset root wifi");
        Then(6);
        Carry(s.Key);
        Then(7);
        s.Run(s.Computers[6], "cleanall");
        Then(8);
        Clean(8, p => p.IsHarmful && p.IsActive && p.ProgramType == ProgramTypeEnum.Service, "stop", "stop Spooler");
        Then(9);
        s.Use(s.Door);
        Then(10);
        Carry(s.XBox);
        Then(11);
        // A computer whose plug went off turns off when looked at; then plug it in and start it.
        var unplugged = s.Computers.FindAll(c => !c.ConnectedPoint.IsOn);
        // With no plug off, the first plug point is used and Computers[0] is handled as the
        // unplugged computer.
        if (unplugged.Count == 0)
        {
            s.Use(s.PlugPoints[0].gameObject);
            unplugged.Add(s.Computers[0]);
        }
        foreach (ComputerScript c in unplugged)
        {
            // The walk comes first, so the computer is looked at before its plug is used.
            s.WalkTo(c.gameObject);
            s.Use(c.ConnectedPoint.gameObject);
            s.Use(c.gameObject);
        }
        Then(12);
        Clean(12, p => p.IsHarmful && p.IsActive && p.ProgramType == ProgramTypeEnum.Application, "kill", "kill Chrome");
        Then(13);
        OnEach(c => !c.IsCPUWorking(), "troubleshoot cpu");
        Then(14);
        s.Use(s.Door);
        Then(15);
        OnEach(c => c.IsBadRegistry, "clean registry");
        Then(16);
        OnEach(c => c.IsNoisyHardDrive, "safereboot");
        Then(17);
        Carry(s.Key);
        Then(18);
        // This second carry in a row moves the counter from 18 straight to 20.
        Carry(s.Key);
        Then(20);
        s.Use(s.Door);
        Then(21);
        Clean(21, p => p.IsHarmful && p.AutoRun && p.ProgramType == ProgramTypeEnum.Application, "disablebg", "enablebg Chrome");
        Then(22);
        s.Use(s.Table);
        Then(23);
        OnEach(c => !c.AreDriversUpTodate, "update drivers");
        Then(24);
        s.Use(s.Table);
        Then(25);
        OnEach(c => !c.HasMaya(), "install Maya");
        // If the task has not moved on after the installs, one more install on the first computer
        // gives the check a chance to run.
        if (s.Game.CurrentTask == 25) s.Run(s.Computers[0], "install Maya");
        Then(26);
        s.Use(s.Door);
        Then(27);
        Carry(s.Key);
        Then(28);
        // AndroidStudio is installed on every computer, with no check first.
        OnEach(c => true, "install AndroidStudio");
        Then(29);
        s.Use(s.Router);
        s.Use(s.Router);
        Then(30);
        Carry(s.XBox);
        Then(31);
        s.Use(s.Door);
    }
}
