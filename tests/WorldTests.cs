/*
 * Tests drive a built scene through simulated input steps and check the task counter, the
 * displayed prompts and object state. Most tests start from Play.Start(), which the assertions
 * show is already at task 1. Some tests set CurrentTask or HasKey directly to reach later tasks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The start, walking, and the objects in the room.</summary>
public class WorldTests
{
    [Fact]
    public void StartMovesToTaskOneAndNotifiesThePhone()
    {
        Scene s = Scene.Build();
        // A step with empty input is enough for the start to set task 1. It also posts a single
        // notification to both the notification holder and the message panel.
        List<string> shown = s.Step("");
        Assert.Equal(1, s.Game.CurrentTask);
        Assert.Contains("message: Task 1: the internet is down. Turn the router off and on.", shown);
        Assert.Contains("TotalNotificationcount: 1", shown);
        Assert.Equal(1, s.NotificationHolder.transform.childCount);
        Assert.Equal(1, s.MessagePanel.transform.childCount);
    }

    [Fact]
    public void PlayerWalksStopsAtABoxCrouchesAndLooks()
    {
        Scene s = Play.Start();
        Transform body = s.Player.transform;
        s.Step("Horizontal=1 4");
        Assert.Equal(2f, body.position.x, 3);
        s.Step("Vertical=1 10");
        Assert.Equal(0.5f, body.position.z, 3);
        s.Step("LeftControl 2");
        Assert.Equal(0.5f, body.position.y, 3);
        s.Step("Mouse X=90");
        Assert.Equal(1f, body.forward.x, 3);
        s.Step("Mouse Y=-200");
        // The expected value is -sin 80°, about -0.985. So the large downward mouse input leaves
        // the camera child pitched 80 degrees down.
        Assert.Equal(-MathF.Sin(80 * MathF.PI / 180), body.GetChild(0).forward.y, 3);
    }

    [Fact]
    public void LookingShowsThePromptAndEClicks()
    {
        Scene s = Play.Start();
        Assert.Contains("DisplayText: Press E to Turn Off", s.WalkTo(s.PlugPoints[0].gameObject));
        // Looking up 60 clears the prompt, and looking back down 60 restores it. The prompt
        // depends on where the player is looking.
        Assert.Contains("DisplayText: ", s.Step("Mouse Y=60"));
        Assert.Contains("DisplayText: Press E to Turn Off", s.Step("Mouse Y=-60"));
        Assert.Contains("DisplayText: Press E to Turn On", s.Step("E"));
        Assert.False(s.PlugPoints[0].IsOn);
    }

    [Fact]
    public void RouterTurnedBackOnCompletesTaskOne()
    {
        Scene s = Play.Start();
        Assert.Contains("DisplayText: Press E to Turn on Router", s.Use(s.Router));
        Assert.Equal(1, s.Game.CurrentTask);
        // The first use turns the router off, and this second use turns it back on, which
        // completes task 1.
        s.Use(s.Router);
        Assert.Equal(2, s.Game.CurrentTask);
    }

    [Fact]
    public void KeyIsTakenAndPlacedOnTheTable()
    {
        Scene s = Play.Start();
        Assert.False(s.Key.activeInHierarchy);
        s.Use(s.Router);
        s.Use(s.Router);
        Assert.True(s.Key.activeInHierarchy);
        s.Use(s.Key);
        Assert.True(s.Game.HasKey);
        Assert.False(s.Key.activeInHierarchy);
        s.Use(s.Table);
        Assert.Equal(3, s.Game.CurrentTask);

        // The door only shows the XBox at a later task, so the test jumps straight to task 9.
        s.Game.CurrentTask = 9;
        Assert.False(s.XBox.activeInHierarchy);
        s.Use(s.Door);
        Assert.True(s.XBox.activeInHierarchy);
    }

    [Fact]
    public void ExitOffersToLeaveOnlyOnItsTasks()
    {
        Scene s = Play.Start();
        // At task 1 the door offers no leave prompt, and using it leaves the task unchanged.
        Assert.DoesNotContain("DisplayText: Press E to Leave", s.Use(s.Door));
        Assert.Equal(1, s.Game.CurrentTask);
        s.Game.CurrentTask = 4;
        s.WalkTo(s.Router);
        Assert.Contains("DisplayText: Press E to Leave", s.WalkTo(s.Door));
        s.Step("E");
        Assert.Equal(5, s.Game.CurrentTask);
    }

    [Fact]
    public void ComputersNeedPowerAndAllOnCompletesTaskThree()
    {
        Scene s = Play.Start();
        s.Game.CurrentTask = 3;
        ComputerScript first = s.Computers[0];
        // The plug is switched off first, so the computer cannot be turned on.
        s.Use(s.PlugPoints[0].gameObject);
        s.Use(first.gameObject);
        Assert.False(first.IsOn);
        s.Use(s.PlugPoints[0].gameObject);
        foreach (ComputerScript c in s.Computers) s.Use(c.gameObject);
        Assert.Equal(4, s.Game.CurrentTask);

        // Cutting the plug again does not switch the computer off straight away. It is off only
        // after the player walks to it.
        s.Use(s.PlugPoints[0].gameObject);
        Assert.True(first.IsOn);
        s.WalkTo(first.gameObject);
        Assert.False(first.IsOn);
    }

    [Fact]
    public void TasksAdvanceOnlyOnTheirOwnSteps()
    {
        Scene s = Play.Start();
        s.Game.HasKey = true;
        s.Use(s.Table);
        Assert.Equal(1, s.Game.CurrentTask);
        s.Game.CurrentTask = 2;
        s.Game.HasKey = false;
        s.Use(s.Table);
        s.Use(s.Router);
        s.Use(s.Router);
        Assert.Equal(2, s.Game.CurrentTask);
        // At task 29 the router's off-then-on sequence also advances the task, here from 29 to 30.
        s.Game.CurrentTask = 29;
        s.Use(s.Router);
        Assert.Equal(29, s.Game.CurrentTask);
        s.Use(s.Router);
        Assert.Equal(30, s.Game.CurrentTask);
    }

    [Fact]
    public void MSwitchesTheMaterial()
    {
        Scene s = Play.Start();
        Assert.Contains("Table: materials Wood, Highlight", s.Step("M"));
    }
}
