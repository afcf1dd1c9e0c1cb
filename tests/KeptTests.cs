/*
 * Starts play with no scene named and checks what lasts across scenes. A OneShot object exists at
 * 0.9 s and is gone by 1.1 s. MainMenu initialises ads and zeroes the next and reset prefs. Level
 * 1 then holds one Music and one SmokyTran.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class KeptTests
{
    /// <summary>
    /// Counts transforms in active hierarchies by name, so a kept object that was duplicated would
    /// count 2.
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    [Fact]
    public void MusicAndSmokeLiveOnceOneShotsEndAndTheAdServiceStarts()
    {
        Play.Start();
        Play.Do("wait 0.9");
        Assert.NotNull(Play.Find("OneShot"));
        Play.Do("wait 0.2");
        Assert.Null(Play.Find("OneShot"));
        PlayerPrefs.SetInt("next", 1);
        PlayerPrefs.SetInt("reset", 2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        Play.Do("wait 0.1");
        Assert.True(Advertisement.isInitialized);
        Assert.Equal(0, PlayerPrefs.GetInt("next") + PlayerPrefs.GetInt("reset"));
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level 1");
        Play.Do("wait 0.1");
        Assert.Equal(1, Count("Music"));
        Assert.Equal(1, Count("SmokyTran"));
        Assert.Equal("(2.00, 0.00, 0.00)", Play.At("SmokyTran"));
    }
}
