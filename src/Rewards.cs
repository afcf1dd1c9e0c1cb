/*
 * Shows a rewarded video ad. When the ad finishes, one power-up is granted, the power-up button of
 * the open level is refreshed and the offer canvas is closed. A skipped or failed ad grants nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Rewards : MonoBehaviour
{
    public void ShowAd(string zone = "")
    {
        // An empty zone means the default rewarded placement.
        if (zone == "")
        {
            zone = "rewardedVideo";
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        Advertisement.Show(zone, options);
    }

    void AdCallbackHandler(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);

            if (FindObjectOfType<PlayerScript>())
            {
                FindObjectOfType<PlayerScript>().PowerUp();
            }
            FindObjectOfType<GameManager>().btnOfferCanvasNo();
        }
    }
}
