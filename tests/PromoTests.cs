/*
 * Runs the menu with and without PromoServer, then counts the store links it opens and the log
 * lines it prints, and checks the icon it shows.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests
{
    const string Store = "open https://play.google.com/store/apps/details?id=com.example.";

    /// <summary>
    /// Counts recorded lines that equal the escaped Store prefix plus the app name and a final 1 or
    /// 2. For example, Opened("portrait") matches the prefix followed by portrait1 or portrait2,
    /// but not portrait3.
    /// </summary>
    static int Opened(string app) => Engine.Lines.Count(l => Regex.IsMatch(l, "^" + Regex.Escape(Store) + app + "[12]$"));

    [Fact]
    public void ThePortraitPromoShowsItsPlayButtonOpensItsLinkAndCloseHidesIt()
    {
        using (PromoServer.Start())
        {
            Play.Start("MainMenu");
            Play.Do("wait 2.5", "touch 75 565");
            Assert.Equal(1, Opened("portrait"));
            // After the touch at x 645, the same link touch opens nothing, and a second 2.5-second
            // wait brings a second add loaded log.
            Play.Do("touch 645 565", "touch 75 565", "wait 2.5");
            Assert.Equal(1, Opened("portrait"));
            Assert.Equal(2, Play.Count("log add loaded"));
            // After Space the link touch opens the link again; after Escape it does not.
            Play.Do("key Space", "touch 75 565");
            Assert.Equal(2, Opened("portrait"));
            Play.Do("key Escape", "touch 75 565");
            Assert.Equal(2, Opened("portrait"));
            Assert.Equal(0, Opened("wide"));
        }
    }

    [Fact]
    public void TheMenuShowsThePromoIconAndOpensItsLink()
    {
        using (PromoServer.Start())
        {
            Play.Start("MainMenu");
            Play.Do("wait 2.5", "click OpenUrl");
            Assert.Equal(64, Play.Find("IconImage").GetComponent<Image>().sprite.texture.width);
            Assert.Equal(1, Opened("icon"));
        }
    }

    [Fact]
    public void WithNoPromoServerTheErrorIsLoggedAndNothingShows()
    {
        Play.Start("MainMenu");
        Play.Do("wait 2.5", "touch 75 565");
        Assert.True(Engine.Lines.Count(l => l.StartsWith("log ERROR: ")) == 2);
        Assert.Equal(0, Engine.Lines.Count(l => l.StartsWith("open ")));
        Assert.Null(Play.Find("IconImage").GetComponent<Image>().sprite);
    }
}
