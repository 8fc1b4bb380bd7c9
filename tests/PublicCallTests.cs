/*
 * Calls public members of the game's scripts and helpers that the scene itself never calls, and
 * checks their results directly. These members are the phone's notification split, the prompt's
 * padding helper, a string shuffle and a computer's usage totals. A scene is started only where a
 * member reads the scene's objects or shared instances.
 */
using System.Linq;
using Xunit;

/// <summary>Public calls that nothing in the scene makes.</summary>
public class PublicCallTests
{
    [Fact]
    public void ShowTextShowsALineForItsDuration()
    {
        Scene s = Play.Start();
        s.UI.ShowText(new MessageObject { Message = "Welcome", Duration = 2 });
        // The line is still listed after the step "20", and the step after that lists it with a
        // leading "- ".
        Assert.Contains("MessageText(Clone): Welcome", s.Step("20"));
        Assert.Contains("- MessageText(Clone): Welcome", s.Step(""));
    }

    [Fact]
    public void OnupdateSplitsNotificationsByType()
    {
        Play.Start();
        // Onupdate finds exactly one entry of each type, so the one MessageApp entry comes from
        // the started scene.
        PhoneManager.Instance._NotificationList.Add(new NotificationObject { Type = NotificationObject.ApplicationType.PhoneApp });
        var app = new ApplicationObject { PhoneNotifications = new(), MessageNotifications = new() };
        app.Onupdate();
        Assert.Equal(NotificationObject.ApplicationType.PhoneApp, Assert.Single(app.PhoneNotifications).Type);
        Assert.Equal(NotificationObject.ApplicationType.MessageApp, Assert.Single(app.MessageNotifications).Type);
    }

    [Fact]
    public void AnagramIsAnotherArrangementOfTheSameLetters()
    {
        string shuffled = "router".Anagram();
        Assert.NotEqual("router", shuffled);
        // Sorting the shuffle's letters gives "eorrtu", the same letters as "router".
        Assert.Equal("eorrtu", string.Concat(shuffled.OrderBy(c => c)));
    }

    [Theory]
    [InlineData(PadAlignment.Left, "ab     ")]
    [InlineData(PadAlignment.Right, "     ab")]
    [InlineData(PadAlignment.Center, "  ab   ")]
    public void AddPaddingPadsToTheLengthAsked(PadAlignment alignment, string padded)
    {
        // Seven minus two leaves five spaces: Center puts two before "ab" and three after it.
        Assert.Equal(padded, CustomFunctions.AddPadding("ab", 7, alignment));
    }

    [Fact]
    public void AddPaddingWithoutAlignmentPadsRightAndNeverTruncates()
    {
        Assert.Equal("Name      ", CustomFunctions.AddPadding("Name", 10));
        // A length shorter than the text leaves "Computer" whole.
        Assert.Equal("Computer", CustomFunctions.AddPadding("Computer", 3));
    }

    [Fact]
    public void ComputerTotalsRestartAndMalware()
    {
        Scene s = Play.Start();
        ComputerScript c = s.Computers[0];
        // Each total sums four installed programs. For CPU these are Maya 12, Chrome 5, Spooler 1
        // and one more program at 1, matching the values in the show table.
        Assert.Equal(1 + 12 + 5 + 1, c.GetCPUUsage());
        Assert.Equal(1 + 900 + 400 + 20, c.GetMemoryUsage());
        Assert.Equal(1 + 3 + 1 + 0, c.GetDiskUsage());
        Assert.Equal(0 + 0 + 6 + 0, c.GetNetworkUsage());
        Assert.False(c.HasMalware());
        c.InstallProgram(new ProgramsObject { Name = "Worm", ProgramType = ProgramTypeEnum.Malware });
        Assert.True(c.HasMalware());
        s.Maya.IsActive = true;
        // After a restart the computer is on again, and the shared Maya program is no longer
        // active.
        c.Restart();
        Assert.True(c.IsOn);
        Assert.False(s.Maya.IsActive);
    }
}
