/*
 * Drives one level ball on the level-select screen. Each frame it glides the camera toward the
 * highest unlocked group of ten levels, then stops. Tapping the ball plays sounds and starts
 * loading the matching level scene in the background without activating it. It then fades the
 * ball, its label and two sibling hand sprites while letting the hands fall. After the smoke
 * animation, it lets the scene activate. ButtonManager reads moving to block paging until the
 * glide has finished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class LevelSelection : MonoBehaviour
{
    GameObject[] hand;
    float alpha = 1f;
    bool balltapped;
    // Use this for initialization
    void Awake()
    {
        // Level 1 is marked unlocked on every wake, so LevelCheck always has at least the first
        // group as a target.
        PlayerPrefs.SetInt("Level 1", 1);
        
    }

    void Start()
    {


        hand = new GameObject[2];
        for (int i = 0; i < hand.Length; i++)
        {
            // The hands are the parent's second and third children.
            hand[i] = transform.parent.GetChild(i + 1).gameObject;
        }
        moving = true;
        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();




    }
    public GameObject Effects;
    public Color[] myCol;

    AsyncOperation async;
    Animator myAnim;
    public bool moving = true;
    // Update is called once per frame
    void Update()
    {
        LevelCheck();

        if (balltapped)
        {
            // Lerp toward 0 with factor deltaTime times 2 removes a fraction each frame, about
            // 3.3% at 60 fps. The alpha approaches zero but does not reach it.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);

            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);

                gameObject.transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = new Color(1f, 1f, 1f, alpha);
            }

        }



    }
    void OnMouseDown()
    {

        FindObjectOfType<AudioManager>().CompSound1.Play();
        FindObjectOfType<AudioManager>().ButtonTap.Play();
        balltapped = true;

		// Tap at 0 s, smoke in at 1 s, then smoke out and scene activation at 1.7 s.
		Invoke("Anim",1);

        // Disabling the collider keeps a second tap from starting another load.
        GetComponent<CircleCollider2D>().enabled = false;

        // The scene name is "Level " plus the parent's name, so a parent named 12 loads "Level
        // 12".
        async = SceneManager.LoadSceneAsync("Level " + transform.parent.gameObject.name);
        // The load keeps running but holds back activation until LoadScene sets this to true.
        async.allowSceneActivation = false;

        Analytics.CustomEvent("Level " + transform.parent.gameObject.name);


    }
	void Anim(){
	
		myAnim.SetTrigger("SmokeIn");
		Invoke("LoadScene",0.7f);
	}
	void LoadScene(){
		myAnim.SetTrigger("SmokeOut");
		async.allowSceneActivation = true;
	}

    void LevelCheck()
    {
        if (moving)
        {
            // Groups are checked from highest to lowest, and the first set key picks the group.
            // For example, with Level 21 set but not Level 31, the camera heads for "21-30".
            if (PlayerPrefs.GetInt("Level 51") == 1)
            {
                // The target is the group's position pushed to z -10. The camera moves 0.02 units
                // per frame, and exact equality ends the glide.
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10), 0.02f);

                if (Camera.main.transform.position == GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 41") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 31") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("31-40").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("31-40").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 21") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 11") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 1") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }



        }
    }
}
