/*
 * Handles button callbacks: reloading or leaving a level behind the smoke transition, opening
 * store pages, spending a stored power-up, and paging the level-select camera. Paging sets a
 * target and clears a reached flag. Update then slides Camera.main toward the target and sets the
 * flag again once it arrives. New pages wait until both flags are set and LevelSelection.moving is
 * false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class ButtonManager : MonoBehaviour {

	public Vector3 rightPos;
	public Vector3 leftPos;

	/// <summary>
	/// Both flags start true. A false flag means a slide toward rightPos or leftPos is still
	/// running, and it blocks further paging.
	/// </summary>
	public bool reachedR = true;
	public bool reachedL = true;
	public GameObject PowerPlane;
	bool Power;
	Rewards r;

	void Start () {
		
		Power = true;
		r = FindObjectOfType<Rewards>();
		Analytics.CustomEvent(SceneManager.GetActiveScene().name );
	}

	public void btnWatchVideo(){

		Debug.Log("Watch Video");
		r.ShowAd("");
	}
	public void btnReload(){
		
		FindObjectOfType<AudioManager>().Swipe.Play();
		GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>().SetTrigger("SmokeInOut");
		Invoke("Rel",0.2f);
		// Every third reload shows an ad and resets the stored count. For example, a stored 2
		// becomes 3, the ad shows, and 0 is stored.
		PlayerPrefs.SetInt("reset",PlayerPrefs.GetInt("reset") + 1);
		if(PlayerPrefs.GetInt("reset") == 3 ){
			Advertisement.Show();
			PlayerPrefs.SetInt("reset",0);
		}
	}
	void Rel(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void btnHome(){
		FindObjectOfType<AudioManager>().Swipe.Play();
		GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>().SetTrigger("SmokeInOut");
		SceneManager.LoadScene("MainMenu");
	}
	void Hom(){
		SceneManager.LoadScene("MainMenu");
	}
	public void btnCreditsClose (){
	
		Time.timeScale = 1;
		GameObject.Find("CreditsCanvas").SetActive(false);
	}
	public void btnMoreGames(){

		PlayerPrefs.SetInt("MoreGames",1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
	}
	public void btnRateUs(){

		PlayerPrefs.SetInt("Rate Us",1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rateapp");
	}
	public void btnRight(){

		// Pages are 5.625 units apart. From x 22.5 one more page, to 28.125, is allowed; after
		// that this check blocks further right moves.
		if(Camera.main.transform.position.x < 22.6f && reachedR && reachedL && !FindObjectOfType<LevelSelection>().moving)
		{
		FindObjectOfType<AudioManager>().Swipe.Play();
		rightPos = Camera.main.transform.position + new Vector3(5.625f, 0, 0);
		reachedR = false;
		}
	}
	public void btnLeft(){

		if(Camera.main.transform.position.x > 0&& reachedL && reachedR && !FindObjectOfType<LevelSelection>().moving)
		{
		FindObjectOfType<AudioManager>().Swipe.Play();
		leftPos = Camera.main.transform.position + new Vector3(-5.625f, 0, 0);
		reachedL = false;
		}
	}
	public void btnPower(){

			if(PlayerPrefs.GetInt("PowerUps") > 0 && Power){
			PlayerPrefs.SetInt("PowerUps",PlayerPrefs.GetInt("PowerUps") - 1 );	
			FindObjectOfType<AudioManager>().PowerUp.Play();
			Instantiate(PowerPlane,new Vector3(-8.5f,2.0f,-.01f),Quaternion.Euler(new Vector3(0,0,8)));
			Power = false;
			FindObjectOfType<PlayerScript>().PowerUp();

		}
	}
	// Update is called once per frame
	void Update () {
		
			if (!reachedR)
			{
	         // At 0.5 units per frame, one 5.625-unit page takes 12 frames. MoveTowards returns
	         // the exact target on arrival, so the equality check ends the slide.
	         Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, rightPos, .5f);

	         if (Camera.main.transform.position == rightPos)
	         {
	             reachedR = true;
	         }
	     }
	     if (!reachedL)
			{
	         Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, leftPos, .5f);

	         if (Camera.main.transform.position == leftPos)
	         {
	             reachedL = true;
	         }
	     }
	}
}
