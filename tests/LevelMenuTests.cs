/*
 * Checks the level-select scene: which level balls are unlocked or greyed, how the camera pages
 * sideways, and the sounds, fade, smoke and scene change that follow a tap on an open level.
 */
using UnityEngine;
using Xunit;

public class LevelMenuTests
{
    /// <summary>
    /// A level object's first child is its ball. The tests read the ball's second child, which is
    /// active on locked level 12 only.
    /// </summary>
    static GameObject Ball(string level) => Play.Find(level).transform.GetChild(0).gameObject;

    [Fact]
    public void TheMenuGlidesToTheHighestPageReachedAndPagesOnlyWhenStill()
    {
        Play.Start("LevelMenu", ("Level 11", 1));
        Play.Do("click btnRight", "wait 1");
        // 5.63, and later 11.25, are one and two times 5.625, the width of an orthographic size-5
        // view on the 720 x 1280 screen (5 * 2 * 720 / 1280). The click made during the glide is
        // expected to add no page.
        Assert.Equal("(5.63, 0.00, -10.00)", Camera.main.transform.position.ToString());
        Assert.True(Ball("1").GetComponent<CircleCollider2D>().enabled);
        Assert.True(Ball("11").GetComponent<CircleCollider2D>().enabled);
        Assert.False(Ball("12").GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(new Color(.6f, .6f, .6f, .8f), Ball("12").GetComponent<SpriteRenderer>().color);
        Assert.True(Ball("12").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Ball("11").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("12", Ball("12").GetComponentInChildren<TextMesh>().text);
        Assert.Equal("11-20", Play.Find("11-20").GetComponentInChildren<UnityEngine.UI.Text>().text);
        Play.Do("tap 12");
        Assert.False(Play.Saw("event Level 12"));
        Play.Do("click btnRight", "wait 0.5");
        Assert.Equal("(11.25, 0.00, -10.00)", Camera.main.transform.position.ToString());
        Play.Do("click btnLeft", "wait 0.5", "click btnLeft", "wait 0.5", "click btnLeft", "wait 0.5");
        Assert.Equal("(0.00, 0.00, -10.00)", Camera.main.transform.position.ToString());
    }

    [Fact]
    public void TappingAnUnlockedLevelFadesItsHandsAndOpensItAfterTheSmoke()
    {
        Play.Start("LevelMenu");
        Play.Do("tap 1");
        Assert.True(Play.Saw("sound CompSound1") && Play.Saw("sound ButtonTap") && Play.Saw("event Level 1"));
        // Smoke starts between 0.9 and 1.1 s after the tap, and the scene has changed by 1.8 s.
        Play.Do("wait 0.9");
        GameObject hand = Play.Find("1").transform.GetChild(1).gameObject;
        Assert.True(hand.GetComponent<SpriteRenderer>().color.a < 0.2f);
        Assert.Equal(RigidbodyType2D.Dynamic, hand.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(Play.Saw("trigger SmokeIn"));
        Play.Do("wait 0.2");
        Assert.True(Play.Saw("trigger SmokeIn"));
        Assert.Equal("LevelMenu", Play.Scene);
        Play.Do("wait 0.7");
        Assert.True(Play.Saw("trigger SmokeOut"));
        Assert.Equal("Level 1", Play.Scene);
    }
}
