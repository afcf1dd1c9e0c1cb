/*
 * Escape opens the exit panel and pauses the game by setting Time.timeScale to 0. Closing a panel
 * restores 1, and Delete erases all PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject ExitCanvas;
	public GameObject LovePlayingCanvas;
	public GameObject OfferCanvas;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the exit panel only when no panel is shown. Otherwise it hides the exit
			// panel and unpauses, even if another panel stays open.
			if(!ExitCanvas.activeSelf  && !LovePlayingCanvas.activeSelf  && !OfferCanvas.activeSelf )
			{
				ExitCanvas.SetActive(true);
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
				ExitCanvas.SetActive(false);
			}
		}
		if(Input.GetKeyDown(KeyCode.Delete))
		{
			PlayerPrefs.DeleteAll();
		}
	}
	public void btnExitYes(){

		Application.Quit();
	}
	public void btnExitNo(){

		Time.timeScale = 1;
		ExitCanvas.SetActive(false);
	}
	public void btnLovedPlayingCanvasNo(){

		Time.timeScale =1;
		PlayerPrefs.SetInt("Closed",PlayerPrefs.GetInt("Closed")+1);
		print(PlayerPrefs.GetInt("Closed"));
		LovePlayingCanvas.SetActive(false);
	}

	public void offerCanvasDisplay(){
		OfferCanvas.SetActive(true);
	}
	public void btnOfferCanvasNo(){

		Time.timeScale = 1;
		OfferCanvas.SetActive(false);

	}
}
