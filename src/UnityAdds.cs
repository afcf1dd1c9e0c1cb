/*
 * On start, initializes Unity Ads in test mode and sets the PlayerPrefs keys next and reset to 0.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class UnityAdds : MonoBehaviour {
	void Start () {
        Advertisement.Initialize("YOUR_GAME_ID", true);
        PlayerPrefs.SetInt("next",0);
        PlayerPrefs.SetInt("reset", 0);
    }
	
	
	void Update () {
		
	}
}
