using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayShowsAnAdOpensTheLevelMenuAndTaps()
    {
        Play.Start("MainMenu");
        Play.Do("tap btnPlay");
        Assert.True(Play.Saw("ad video") && Play.Saw("sound ButtonTap"));
        Assert.Equal("LevelMenu", Play.Scene);
    }

    [Fact]
    public void CreditsPauseTimeAndHoldEveryMenuButtonUntilClosed()
    {
        Play.Start("MainMenu");
        Play.Do("tap btnCredits");
        Assert.True(Play.Find("CreditsCanvas").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play.Do("tap btnPlay", "tap btnShare", "tap btnPrivacyPolicy", "wait 0.1");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("ad ") || l.StartsWith("android ") || l.StartsWith("open "));
        Play.Do("click btnCreditsClose");
        Assert.Null(Play.Find("CreditsCanvas"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShareSendsTheScreenshotWithTheTextThroughTheChooser()
    {
        Play.Start("MainMenu");
        Play.Do("tap btnShare", "wait 0.1");
        string shot = Path.Combine(Application.persistentDataPath, "screenshot.png");
        Assert.True(File.Exists(shot));
        Assert.True(Play.Saw("android android.content.Intent.setType(image/png)"));
        Assert.True(Play.Saw("android android.content.Intent.putExtra(EXTRA_TEXT, Drop the ball onto the stickmen, 60 levels!)"));
        Assert.True(Play.Saw("android android.net.Uri.parse(file://" + shot + ")"));
        Assert.True(Play.Saw("android com.unity3d.player.UnityPlayer.currentActivity().startActivity(android.content.Intent.createChooser())"));
    }

    [Fact]
    public void EscapeOpensAndClosesTheExitCanvasUnlessAPromptIsOpen()
    {
        Play.Start("MainMenu", ("Level 9", 1));
        GameManager manager = Play.Get<GameManager>();
        Play.Do("key Escape");
        Assert.True(manager.ExitCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play.Do("key Escape");
        Assert.False(manager.ExitCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Play.Do("key Escape", "click btnExitNo");
        Assert.False(manager.ExitCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
        manager.OfferCanvas.SetActive(true);
        Play.Do("key Escape");
        Assert.False(manager.ExitCanvas.activeSelf);
        Play.Do("key Delete");
        Assert.Equal(0, PlayerPrefs.GetInt("Level 9"));
        Play.Do("click btnExitYes");
        Assert.True(Play.Saw("quit") && Engine.Quit);
    }
}
