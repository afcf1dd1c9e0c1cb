/*
 * Plays level scenes and checks completion on the stickman, power-ups and their plane, the video
 * offer after falls, the rating prompt, reloads with their ads, draggable and turnable obstacles,
 * moving parts and gravity zones. Each test starts a scene with Play.Start, optionally seeded with
 * pairs such as PowerUps, and drives it with Play.Do steps. It reads results from scene objects,
 * PlayerPrefs and the lines the stubs print. An event found absent after one wait and present
 * after the next happened in between.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Prints the main camera's position to two decimals. This name hides the UnityEngine.Camera
    /// type inside the class, so the type is written out in full where it is needed.
    /// </summary>
    static string Camera => UnityEngine.Camera.main.transform.position.ToString();

    [Fact]
    public void ALevelStartsMarkedWithItsManagerPowerUpsTextAndCamera()
    {
        Play.Start("Level 6");
        Assert.Equal(1, PlayerPrefs.GetInt("Level 6"));
        Assert.NotNull(Play.Find("GameManager(Clone)"));
        Assert.NotNull(Play.Find("SmokyTran"));
        Assert.Equal("1", Play.Find("PowerUpsText").GetComponent<Text>().text);
        Assert.True(Play.Find("btnPower").GetComponent<Button>().interactable);
        Assert.Equal("6", Play.Find("BGText").GetComponent<TextMesh>().text);
        // The camera holds at (2, 0) for at least 0.9 s and is at (0, 1) by 1.5 s. After that it
        // follows the ball: a ball at (5, 5) puts it at (2, 3).
        Assert.Equal("(2.00, 0.00, -10.00)", Camera);
        Play.Do("wait 0.9");
        Assert.Equal("(2.00, 0.00, -10.00)", Camera);
        Play.Do("wait 0.6");
        Assert.Equal("(0.00, 1.00, -10.00)", Camera);
        Play.Do("move Ball 5 5", "wait 0.1");
        Assert.Equal("(2.00, 3.00, -10.00)", Camera);
        Play.Do("click btnReload", "wait 0.3");
        Assert.Equal("1", Play.Find("PowerUpsText").GetComponent<Text>().text);
        Assert.False(Play.Get<GameManager>().LovePlayingCanvas.activeSelf);
    }

    [Fact]
    public void WithNoPowerUpsTheButtonIsOffAndTheLovePromptOpensAtLevel8()
    {
        Play.Start("Level 8");
        Assert.Equal("0", Play.Find("PowerUpsText").GetComponent<Text>().text);
        Assert.False(Play.Find("btnPower").GetComponent<Button>().interactable);
        Assert.False(Play.Find("btnPower").GetComponent<TrignometricScale>().enabled);
        Assert.Equal(new Color(1, 1, 0, 0.5f), Play.Find("btnPower").GetComponentInChildren<Text>().color);
        Assert.True(Play.Get<GameManager>().LovePlayingCanvas.activeSelf);
    }

    [Fact]
    public void TheBallOnTheStickmanCompletesTheLevelWithAnAdEverySecondAndNoneAfterTheLast()
    {
        Play.Start("Level 1");
        // The tests move Ball, Ball(Clone) or PowerBall(Clone) to (0, -4) in level 1 to finish the
        // level on the stickman.
        Play.Do("move Ball 0 -4", "wait 0.1");
        Assert.True(Play.Saw("sound Stickman"));
        Assert.NotNull(Play.Find("Blood(Clone)"));
        Assert.NotNull(Play.Find("Effects(Clone)"));
        Play.Do("wait 0.6");
        Assert.InRange(Play.Find("BG").GetComponent<SpriteRenderer>().color.r, 0.4f, 0.6f);
        Assert.False(Play.Saw("trigger SmokeIn"));
        Play.Do("wait 0.15");
        // SmokeIn comes between 0.7 and 0.85 s after the hit, and the next scene follows between
        // 1.25 and 1.35 s.
        Assert.True(Play.Saw("trigger SmokeIn") && Play.Saw("sound Swipe"));
        Play.Do("wait 0.4");
        Assert.Null(Play.Find("Blood(Clone)"));
        Assert.Equal("Level 1", Play.Scene);
        Play.Do("wait 0.1");
        Assert.Equal("Level 2", Play.Scene);
        // The first completion shows no ad and the second does. Level 60 leads to no further
        // scene, so it is still active after 2 s.
        Assert.False(Play.Saw("ad video"));
        Play.Do("move Ball 0 -4", "wait 1.4");
        Assert.Equal("Level 3", Play.Scene);
        Assert.True(Play.Saw("ad video"));
        Play.Start("Level 60");
        Play.Do("move Ball 0 -4", "wait 2");
        Assert.Equal("Level 60", Play.Scene);
    }

    [Fact]
    public void TheGoalCheersAndSpringsAndObstaclesSoundAtMostOncePerLock()
    {
        Play.Start("Level 1");
        // (-2, -1) reaches the goal, (2, -1) the spring and (-1, -2.5) the obstacle, while (0, 1)
        // takes the ball off each.
        Play.Do("move Ball -2 -1", "wait 0.1");
        Assert.True(Play.Saw("sound CompSound") && Play.Saw("sound CompSound1") && Play.Saw("sound Success"));
        Play.Do("move Ball 2 -1", "wait 0.1", "move Ball 0 1", "wait 0.8", "move Ball 2 -1", "wait 0.1");
        // A second spring contact 0.9 s after the first stays silent, while one at about 1.2 s
        // sounds, so the spring's lock ends in between.
        Assert.Equal(1, Play.Count("sound Spring"));
        Play.Do("move Ball 0 1", "wait 0.2", "move Ball 2 -1", "wait 0.1", "move Ball 0 1", "wait 1");
        Assert.Equal(2, Play.Count("sound Spring"));
        Play.Do("move Ball -1 -2.5", "wait 0.1", "move Ball 0 1", "wait 0.1", "move Ball -1 -2.5", "wait 0.1");
        // A repeat obstacle contact 0.2 s after the first stays silent, and one 0.5 s after it
        // sounds.
        Assert.Equal(1, Play.Count("sound ColSound"));
        Play.Do("move Ball 0 1", "wait 0.2", "move Ball -1 -2.5", "wait 0.1");
        Assert.Equal(2, Play.Count("sound ColSound"));
    }

    [Fact]
    public void ClosingTheLovePromptCountsAndRatingOrMoreGamesEndsThePrompts()
    {
        Play.Start("Level 8");
        Play.Do("click btnLovedPlayingCanvasNo");
        // Closing is counted in the Closed pref, yet level 15 with Closed at 1 still opens the
        // prompt. Rating or more games then keeps it shut after a reload.
        Assert.Equal(1, PlayerPrefs.GetInt("Closed"));
        Assert.False(Play.Get<GameManager>().LovePlayingCanvas.activeSelf);
        foreach ((string button, string app) in new[] { ("btnRateUs", "rateapp"), ("btnMoreGames", "moregames") })
        {
            Play.Start("Level 15", ("Closed", 1));
            Assert.True(Play.Get<GameManager>().LovePlayingCanvas.activeSelf);
            Play.Do("click " + button, "click btnReload", "wait 0.3");
            Assert.True(Play.Saw("open https://play.google.com/store/apps/details?id=com.example." + app));
            Assert.False(Play.Get<GameManager>().LovePlayingCanvas.activeSelf);
        }
    }

    [Fact]
    public void TappingTheBallDropsAndHidesItsHands()
    {
        Play.Start("Level 1");
        // The hands are read before the tap. Hand 0 turns dynamic at once, hand 1 is still active
        // 1 s later, and both are hidden by 1.3 s.
        GameObject[] hands = Play.Get<PlayerScript>().hand;
        Play.Do("wait 2", "tap Ball");
        Assert.True(Play.Saw("sound BallFall"));
        Assert.Equal(RigidbodyType2D.Dynamic, hands[0].GetComponent<Rigidbody2D>().bodyType);
        Play.Do("wait 1");
        Assert.True(hands[1].activeSelf);
        Play.Do("wait 0.3");
        Assert.False(hands[0].activeSelf || hands[1].activeSelf);
    }

    [Fact]
    public void AFallRestartsTheBallAndOffersAVideoOnThreeFallsInFour()
    {
        Play.Start("Level 1");
        GameManager manager = Play.Get<GameManager>();
        // The fall plays Fail once, and a Ball(Clone) appears between 0.9 and 1.1 s at (0, 1),
        // with the camera back at the origin.
        Play.Do("move Ball 0 -9", "wait 0.9");
        Assert.Equal(1, Play.Count("sound Fail"));
        Assert.Null(Play.Find("Ball(Clone)"));
        Play.Do("wait 0.2");
        Assert.Equal("(0.00, 1.00, 0.00)", Play.At("Ball(Clone)"));
        Assert.Equal("(0.00, 0.00, -10.00)", Camera);
        Assert.False(manager.OfferCanvas.activeSelf);
        // Falls 2 and 4 open the offer, while falls 1 and 5 do not. A power-up is set before fall
        // 3, and that fall opens nothing.
        Play.Do("move Ball(Clone) 0 -9", "wait 0.1");
        Assert.True(manager.OfferCanvas.activeSelf);
        Play.Do("click btnOfferCanvasNo");
        Assert.False(manager.OfferCanvas.activeSelf);
        PlayerPrefs.SetInt("PowerUps", 1);
        Play.Do("move Ball(Clone) 0 1", "wait 0.1", "move Ball(Clone) 0 -9", "wait 0.1");
        Assert.Equal(3, Play.Count("sound Fail"));
        Assert.False(manager.OfferCanvas.activeSelf);
        PlayerPrefs.SetInt("PowerUps", 0);
        Play.Do("move Ball(Clone) 0 1", "wait 0.1", "move Ball(Clone) 0 -9", "wait 0.1");
        Assert.True(manager.OfferCanvas.activeSelf);
        Play.Do("click btnOfferCanvasNo", "move Ball(Clone) 0 1", "wait 0.1", "move Ball(Clone) 0 -9", "wait 0.1");
        Assert.Equal(5, Play.Count("sound Fail"));
        Assert.False(manager.OfferCanvas.activeSelf);
    }

    [Fact]
    public void AWatchedVideoGivesAPowerUpAndClosesTheOffer()
    {
        Play.Start("Level 1");
        Play.Get<GameManager>().offerCanvasDisplay();
        // The stub ad service reports every ad shown with a callback as Finished, so this test
        // sees the completed-video path.
        Play.Do("click btnWatchVideo");
        Assert.True(Play.Saw("ad rewardedVideo"));
        Assert.Equal(1, PlayerPrefs.GetInt("PowerUps"));
        Assert.Equal("1", Play.Find("PowerUpsText").GetComponent<Text>().text);
        Assert.True(Play.Find("btnPower").GetComponent<Button>().interactable);
        Assert.False(Play.Get<GameManager>().OfferCanvas.activeSelf);
    }

    [Fact]
    public void APowerUpSendsThePlaneWhoseBallsOpenTheNextLevel()
    {
        Play.Start("Level 1", ("PowerUps", 2));
        // Two presses spend one power-up: one sound plays and the count drops from 2 to 1.
        Play.Do("click btnPower", "click btnPower");
        Assert.Equal(1, PlayerPrefs.GetInt("PowerUps"));
        Assert.Equal(1, Play.Count("sound PowerUp"));
        Assert.Equal("1", Play.Find("PowerUpsText").GetComponent<Text>().text);
        Assert.NotNull(Play.Find("PowerPlane(Clone)"));
        Play.Do("wait 0.2");
        Assert.NotNull(Play.Find("PowerBall(Clone)"));
        Assert.False(Play.Saw("sound BallAirFall"));
        // A power ball appears within 0.2 s of the press, and BallAirFall sounds between 0.2 and
        // 1.5 s.
        Play.Do("wait 1.3");
        Assert.True(Play.Saw("sound BallAirFall"));
        Play.Do("move PowerBall(Clone) 0 -4", "wait 0.1");
        Assert.True(Play.Saw("trigger SmokeIn"));
        Play.Do("wait 0.45");
        Assert.Equal("Level 1", Play.Scene);
        Play.Do("wait 0.1");
        Assert.Equal("Level 2", Play.Scene);
    }

    [Fact]
    public void PowerBallsVanishAfterTheirTimeOrAtTheCameraEdge()
    {
        Play.Start("Level 1", ("PowerUps", 1));
        Play.Do("click btnPower", "wait 0.6");
        GameObject first = Play.Find("PowerBall(Clone)");
        // first is the earliest active PowerBall(Clone) in the engine's object list, and last is
        // the final BallPowerScript found. Assert.False on an Object uses its bool conversion,
        // which is false once the object is marked destroyed.
        GameObject last = Object.FindObjectsOfType<BallPowerScript>().Last().gameObject;
        last.transform.position = Play.Find("CameraEdge").transform.position;
        Play.Do("wait 0.1");
        Assert.False(last);
        // first still exists 2.6 s after the press and is gone by 2.8 s.
        Play.Do("wait 1.9");
        Assert.True(first);
        Play.Do("wait 0.2");
        Assert.False(first);
    }

    [Fact]
    public void ReloadSmokesAndReloadsWithAnAdEveryThirdTimeAndHomeOpensTheMenu()
    {
        Play.Start("Level 3");
        Play.Do("click btnReload");
        Assert.True(Play.Saw("sound Swipe") && Play.Saw("trigger SmokeInOut"));
        // The scene line is printed once at start and again within 0.2 s of the reload. The ad
        // shows on the third reload, not the second.
        Assert.Equal(1, Play.Count("scene Level 3"));
        Play.Do("wait 0.2");
        Assert.Equal(2, Play.Count("scene Level 3"));
        Play.Do("click btnReload", "wait 0.2");
        Assert.False(Play.Saw("ad video"));
        Play.Do("click btnReload", "wait 0.2");
        Assert.True(Play.Saw("ad video"));
        Play.Do("click btnHome");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void HeldObstaclesDragInTheirBoundsAtHalfSpeedAndDoubleTapsTurnThem()
    {
        Play.Start("Level 1");
        Play.Do("wait 2");
        // The press is given in screen pixels, converted from the obstacle's world position by the
        // stub camera.
        Engine.Press(UnityEngine.Camera.main.WorldToScreenPoint(Play.Find("MoveObstacle").transform.position));
        Play.Do("wait 0.3");
        Assert.Equal(1, Time.timeScale);
        Play.Do("wait 0.2");
        // Holding leaves time at full speed at 0.3 s and halves it by 0.5 s, with the obstacle
        // backdrop's alpha at 0.4. After the drag the alpha is 0.15 and time runs at 1.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.4f, Play.Find("ObstacleBG").GetComponent<SpriteRenderer>().color.a);
        Engine.Release();
        Play.Do("drag MoveObstacle 5 -1");
        // Dragged toward (5, -1), the obstacle stops at x = 2, the edge of its bounds.
        Assert.Equal("(2.00, -1.00, 0.00)", Play.At("MoveObstacle"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.15f, Play.Find("ObstacleBG").GetComponent<SpriteRenderer>().color.a);
        Play.Do("tap RotateObstacle", "wait 0.6", "tap RotateObstacle", "wait 0.6");
        // Taps 0.6 s apart do not turn it, and two taps in a row turn it 180 degrees. The last
        // sequence must leave an odd number of half-turns, so % 360 accepts 180 or 540.
        Assert.Equal(0, Play.Find("RotateObstacle").transform.localEulerAngles.z);
        Play.Do("tap RotateObstacle", "tap RotateObstacle");
        Assert.Equal(180, Play.Find("RotateObstacle").transform.localEulerAngles.z);
        Play.Do("tap RotateObstacle", "wait 0.4", "tap RotateObstacle", "tap RotateObstacle", "wait 0.2", "tap RotateObstacle");
        Assert.Equal(180, Play.Find("RotateObstacle").transform.localEulerAngles.z % 360);
    }

    [Fact]
    public void MovingPartsSwingTurnPulseShuttleAndRopesFollowTheirJoints()
    {
        Play.Start("Level 1");
        Play.Do("wait 1");
        float t = Time.timeSinceLevelLoad;
        // Positions follow the time since level load. At t = 1 the swing would sit at -1 + sin 2,
        // about -0.09. The last argument is the number of decimal places compared.
        Assert.Equal(-1 + Mathf.Sin(t * 2), Play.Find("Swing").transform.position.x, 3);
        Assert.Equal(45 * Mathf.Sin(t * 2), Play.Find("Turner").transform.localEulerAngles.z, 3);
        Assert.Equal(1 + 0.2f * Mathf.Sin(t * 3), Play.Find("Pulse").transform.localScale.x, 3);
        Assert.Equal(-1 + 0.5f * Mathf.Tan(t * 0.5f), Play.Find("Shuttle").transform.position.x, 3);
        Assert.Equal(-1 + 0.5f * Mathf.Tan(t * 0.5f), Play.Find("Shuttle2").transform.position.y, 3);
        Assert.Equal(2 * 61, Play.Find("Wheel").transform.localEulerAngles.z, 3);
        Assert.Equal("(-1.50, 3.00, 0.00) (-1.50, 4.50, 0.00)", string.Join(" ", Play.Find("Rope").GetComponent<LineRenderer>().positions));
        Assert.Equal("(0.00, 3.25, 0.00) (0.00, 4.50, 0.00)", string.Join(" ", Play.Find("Rope2").GetComponent<LineRenderer>().positions));
        Assert.Equal("(1.20, 3.00, 0.00) (1.50, 4.50, 0.00) (1.80, 3.00, 0.00)", string.Join(" ", Play.Find("Rope3").GetComponent<LineRenderer>().positions));
        // Three knobs are expected at y = 4.5, the height each of the three ropes reaches at one
        // of its points.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(k => k.name == "Knob(Clone)" && k.position.y == 4.5f));
    }

    [Fact]
    public void GravityZonesFlipTheBallHatsSendItToTheRedHatAndLiftsPushIt()
    {
        Play.Start("Level 1");
        Play.Do("move Ball -2 2.5", "wait 0.1", "move Ball 0 1");
        // At (-2, 2.5) the gravity zone sets the ball's gravity scale to -1 and turns its own
        // collider off for under a second. A hat at (2, 2.5) sends the ball to (-2, -3), and the
        // lift at (2, -3) sets its upward speed to 5.
        Assert.Equal(-1, Play.Find("Ball").GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(Play.Find("Gravity").GetComponent<CircleCollider2D>().enabled);
        Play.Do("wait 1");
        Assert.True(Play.Find("Gravity").GetComponent<CircleCollider2D>().enabled);
        Play.Do("move Ball 2 2.5", "wait 0.1");
        Assert.Equal("(-2.00, -3.00, 0.00)", Play.At("Ball"));
        Play.Do("move Ball 2 -3", "wait 0.1");
        Assert.Equal(5, Play.Find("Ball").GetComponent<Rigidbody2D>().velocity.y, 3);
    }
}
