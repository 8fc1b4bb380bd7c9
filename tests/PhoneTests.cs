/*
 * Checks the phone through the same key presses and clicks a player makes. Each test starts a new
 * scene and reads either the lines that Step returns or the active state and child counts of the
 * scene's panels. The tests cover sliding the phone, opening notifications and messages, and
 * moving between the main screen's panels. The last test walks the guide book back one level per
 * Escape.
 */
using Xunit;
using static Play;

/// <summary>The phone, its notifications, messages, main screen and guide book.</summary>
public class PhoneTests
{
    [Fact]
    public void TabSlidesThePhoneOutAndIn()
    {
        Scene s = Start();
        // From a fresh start, the first Tab gives State=False and the second gives True.
        Assert.Contains("Phone: State=False", s.Step("Tab"));
        Assert.Contains("Phone: State=True", s.Step("Tab"));
    }

    [Fact]
    public void NotificationsAndMessagesAreOpenedAndRemoved()
    {
        Scene s = Start();
        // With no notifications yet, this click leaves the holder empty but makes the message
        // panel active.
        s.Step("click NotificationButton");
        Assert.Equal(0, s.NotificationHolder.transform.childCount);
        Assert.True(s.MessagePanel.activeInHierarchy);
        Assert.Contains("TotalNotificationcount: 0", s.Step("click MessageButton"));
        Assert.Equal(0, s.MessagePanel.transform.childCount);
        s.Step("Escape");
        Assert.False(s.ScrollMp.activeInHierarchy);
        // Pressing both shifts in one step must leave the counter at -1.
        s.Step("LeftShift RightShift");
        Assert.Equal(-1, test.Counter);
    }

    [Fact]
    public void EscapeClosesThePanelsAndKeepsTheNotifications()
    {
        Scene s = Start();
        // Two router uses each add a notification, so the holder ends with two children.
        s.Use(s.Router);
        s.Use(s.Router);
        Assert.True(s.NotificationHolder.activeInHierarchy);
        s.Step("Escape");
        Assert.False(s.ScrollNp.activeInHierarchy);
        Assert.False(s.NotificationHolder.activeInHierarchy);
        // Escape hides the holder, but its two children stay in it.
        Assert.Equal(2, s.NotificationHolder.transform.childCount);
        Assert.Contains("message: Task 2: take the key and place it on the table.", s.Step("click Messages"));
        Assert.Equal(2, s.MessagePanel.transform.childCount);
        s.Step("Escape");
        Assert.False(s.MessagePanel.activeInHierarchy);
        s.Step("LeftShift");
        // LeftShift alone gives 1, while both shifts together gave -1 in the previous test.
        Assert.Equal(1, test.Counter);
    }

    [Fact]
    public void MainScreenButtonsSwitchPanels()
    {
        Scene s = Start();
        s.Step("click Messages");
        Assert.True(s.ScrollMp.activeInHierarchy);
        Assert.True(s.MessagePanel.activeInHierarchy);
        s.Step("click GuideBook");
        Assert.True(s.GuideBookPanel.activeInHierarchy);
        Assert.False(s.ScrollMp.activeInHierarchy);
        // The chat panel is made active by hand so that the back button has something to close.
        s.ChatPanel.SetActive(true);
        s.Step("click Backbutton");
        Assert.False(s.ChatPanel.activeInHierarchy);
    }

    [Fact]
    public void GuideBookShowsATopicAndEscapeGoesBackAStepAtATime()
    {
        Scene s = Start();
        s.Step("click GuideBook");
        Assert.Contains("GuideText: A noisy hard drive is fixed by safereboot.", s.Step("click NoisyHardDriveBtn"));
        // Showing a topic hides the list of topics.
        Assert.False(s.ContentPanel.activeInHierarchy);
        // Each Escape undoes one level: the topic first, then the list, then the guide book
        // itself.
        s.Step("Escape");
        Assert.True(s.ContentPanel.activeInHierarchy);
        Assert.False(s.DisplayArea.activeInHierarchy);
        s.Step("Escape");
        Assert.True(s.GuideBookPanel.activeInHierarchy);
        Assert.False(s.ContentPanel.activeInHierarchy);
        s.Step("Escape");
        Assert.False(s.GuideBookPanel.activeInHierarchy);
    }
}
