/*
 * Shares a screenshot of the game with a line of text. The screen is captured into
 * persistentDataPath, and once the file is written it is sent with an ACTION_SEND intent through
 * Android's share chooser.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    [SerializeField] string shareText;

    public void ShareScreenshotWithText()
    {
        StartCoroutine(ShareScreenshot());
    }

    IEnumerator ShareScreenshot()
    {
        string screenShotPath = Path.Combine(Application.persistentDataPath, "screenshot.png");
        // The old file is removed first, so the wait below lasts until the new one is written.
        File.Delete(screenShotPath);
        ScreenCapture.CaptureScreenshot("screenshot.png");

        while (!File.Exists(screenShotPath))
        {
            yield return null;
        }

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenShotPath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share");
        currentActivity.Call("startActivity", chooser);
    }
}
