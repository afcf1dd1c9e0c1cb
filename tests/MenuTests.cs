/*
 * Drives the menu scenes through Play, which loads a scene and replays text commands such as wait,
 * tap, move, click and key. Each test then checks the active scene, Time.timeScale, object state
 * and the lines recorded in Engine.Lines. Saw only asks whether a line appeared at any point, so
 * these checks don't test the order of effects.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheLoadingScreenOpensTheMainMenuAfterFiveSeconds()
    {
        Play.Start();
        // The two waits bracket the switch: the scene is still Loading at 4.9 seconds and MainMenu
        // by 5.1, so the change falls in that 0.2-second window.
        Play.Do("wait 4.9");
        Assert.Equal("Loading", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void TheMenuBallDropsItsHandsAndItsTriggerLetsTheLevelMenuThroughAfterTheSmoke()
    {
        Play.Start("MainMenu");
        GameObject hand = Play.Get<MainMenuScript>().hand[0];
        // The two-second wait comes before the tap. Half a second after it, the hand must be
        // partly faded, with alpha between 0.2 and 0.5, and must be falling under physics.
        Play.Do("wait 2", "tap MenuBall", "wait 0.5");
        Assert.InRange(hand.GetComponent<SpriteRenderer>().color.a, 0.2f, 0.5f);
        Assert.Equal(RigidbodyType2D.Dynamic, hand.GetComponent<Rigidbody2D>().bodyType);
        Play.Do("move MenuBall 0 -2.5", "wait 0.1");
        Assert.True(Play.Saw("trigger SmokeIn"));
        // SmokeIn has fired within 0.1 seconds of the move. The scene must still be MainMenu at
        // 0.65 seconds and LevelMenu with SmokeOut by 0.75, so the switch lands between them.
        Play.Do("wait 0.55");
        Assert.Equal("MainMenu", Play.Scene);
        Play.Do("wait 0.1");
        Assert.True(Play.Saw("trigger SmokeOut"));
        Assert.Equal("LevelMenu", Play.Scene);
    }

    [Fact]
    public void ThePrivacyButtonOpensThePolicy()
    {
        Play.Start("MainMenu");
        Play.Do("tap btnPrivacyPolicy");
        Assert.True(Play.Saw("open https://www.example.com/privacy-policy"));
    }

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
        // With time stopped, every one of these taps must be ignored: the scene stays, the hand
        // stays Kinematic, and no ad, android or open line is recorded.
        Play.Do("tap btnPlay", "tap btnShare", "tap btnPrivacyPolicy", "tap MenuBall", "wait 0.1");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.Equal(RigidbodyType2D.Kinematic, Play.Get<MainMenuScript>().hand[0].GetComponent<Rigidbody2D>().bodyType);
        Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("ad ") || l.StartsWith("android ") || l.StartsWith("open "));
        Play.Do("click btnCreditsClose");
        // GameObject.Find only finds active objects, so closing must take the canvas out of its
        // reach and restore normal time.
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
        // The Uri is built from the same path the screenshot was written to.
        Assert.True(Play.Saw("android android.net.Uri.parse(file://" + shot + ")"));
        Assert.True(Play.Saw("android com.unity3d.player.UnityPlayer.currentActivity().startActivity(android.content.Intent.createChooser())"));
    }

    [Fact]
    public void EscapeOpensAndClosesTheExitCanvasUnlessAPromptIsOpen()
    {
        // Level 9 is stored as 1 so that the Delete key can later be seen resetting it; GetInt
        // also returns 0 for a missing key.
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
        // While OfferCanvas is open, Escape must leave the exit prompt closed.
        Play.Do("key Escape");
        Assert.False(manager.ExitCanvas.activeSelf);
        Play.Do("key Delete");
        Assert.Equal(0, PlayerPrefs.GetInt("Level 9"));
        Play.Do("click btnExitYes");
        Assert.True(Play.Saw("quit") && Engine.Quit);
    }
}
