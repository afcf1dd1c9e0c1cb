/*
 * Controls the player ball and the level flow around it. Start finds shared scene objects, spawns
 * a GameManager and a smoke transition if they are absent, marks this scene as reached in
 * PlayerPrefs, and refreshes the power-up button. Tapping the ball fades out and drops the guide
 * hands. Hitting a stickman completes the level: backgrounds dim, the smoke plays at 0.8 s and the
 * next scene in build order loads at 1.3 s. Next counts levels in PlayerPrefs and shows an ad on
 * every second one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PlayerScript : MonoBehaviour
{

    [SerializeField] private int nextSceneLoadTime = 3;

    public GameObject[] hand;
    public GameObject Effects;
    GameObject EffectPos;

    public bool balltapped;
    /// <summary>
    /// alpha starts at 1 so the hands stay fully visible until the ball is tapped.
    /// </summary>
    float alpha = 1;
    float BGcolor = 1;
    public bool comp;
    Rigidbody2D myRig;

    public Color[] myCol;

    GameObject RedHat;
    string red;

    AsyncOperation async;

    public GameObject SmokyTran;

    public GameObject GameManager;

    public bool PowerComp;

    bool ObsTouched;

    Text PowerUpText;

    GameObject PowerUpButton;

    public bool levelfail;

    BallPowerScript bs;

    Animator anim;
    bool smoke;

    // Use this for initialization
    void Start()
    {
        smoke = false;
        // This Animator receives the SmokeIn trigger from SmokeEffect.
        anim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();
        levelfail = false;
        bs = FindObjectOfType<BallPowerScript>();
        // The GameManager prefab is spawned only when no object with this exact name is found.
        if (GameObject.Find("GameManager") == null)
        {
            Instantiate(this.GameManager, new Vector3(0, 0, 0), Quaternion.identity);
        }

        myRig = GetComponent<Rigidbody2D>();
        comp = false;
        PowerComp = false;
        EffectPos = GameObject.FindGameObjectWithTag("Goal");
        // Stores 1 under the scene name. LovePlaying reads these keys, such as Level 8, to tell
        // which levels were reached.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);

        if (GameObject.Find("SmokyTran") == null)
        {
            Instantiate(SmokyTran, new Vector3(0, 0, 0), Quaternion.identity);
        }

        LovePlaying();

        PowerUpButton = GameObject.Find("btnPower");
        PowerUpText = GameObject.Find("PowerUpsText").GetComponent<Text>();

        // PowerUp uses PowerUpButton and PowerUpText, so the two lookups above must run before it.
        PowerUp();

        // The first visit to Level 6 grants one free power-up, and the FirstPower flag stops it
        // from being granted again.
        if (SceneManager.GetActiveScene().name == "Level 6")
        {
            if (PlayerPrefs.GetInt("FirstPower") == 0)
            {
                PlayerPrefs.SetInt("FirstPower", 1);
                PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);

                // PowerUp runs again so the counter and the button show the new count.
                FindObjectOfType<PlayerScript>().PowerUp();
            }
        }

    }

    /// <summary>
    /// Reads the stored PowerUps count. At zero it disables the button, stops its TrignometricScale
    /// and dims the label to half-opacity yellow; any other count restores all three.
    /// </summary>
    public void PowerUp()
    {
        PowerUpText.text = PlayerPrefs.GetInt("PowerUps").ToString();

        if (PlayerPrefs.GetInt("PowerUps") == 0)
        {
            PowerUpButton.GetComponent<Button>().interactable = false;
            PowerUpButton.GetComponent<TrignometricScale>().enabled = false;
            PowerUpButton.GetComponentInChildren<Text>().color = new Color(1, 1, 0, 0.5f);
        }
        else
        {
            PowerUpButton.GetComponent<Button>().interactable = true;
            PowerUpButton.GetComponent<TrignometricScale>().enabled = true;
            PowerUpButton.GetComponentInChildren<Text>().color = new Color(1, 1, 0);
        }
    }

    /// <summary>
    /// Shows the LovePlaying canvas at milestones. The Closed counter must match the milestone: 0
    /// at Level 8, 1 at Level 15, and so on up to 5 at Level 50. From Level 15 on, MoreGames and
    /// Rate Us must also both be 0. Every reached milestone is checked, so with Level 8 through
    /// Level 20 reached and Closed at 2, only the Level 20 check opens the canvas.
    /// </summary>
    void LovePlaying()
    {
        if (PlayerPrefs.GetInt("Level 8") == 1)
        {
            if (PlayerPrefs.GetInt("Closed") == 0)
            {
                FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("Level 15") == 1)
        {
            if (PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0)
            {
                if (PlayerPrefs.GetInt("Closed") == 1)
                {
                    FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
                }
            }
        }

        if (PlayerPrefs.GetInt("Level 20") == 1)
        {
            if (PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0)
            {
                if (PlayerPrefs.GetInt("Closed") == 2)
                {
                    FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
                }
            }
        }

        if (PlayerPrefs.GetInt("Level 30") == 1)
        {
            if (PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0)
            {
                if (PlayerPrefs.GetInt("Closed") == 3)
                {
                    FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
                }
            }
        }

        if (PlayerPrefs.GetInt("Level 40") == 1)
        {
            if (PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0)
            {
                if (PlayerPrefs.GetInt("Closed") == 4)
                {
                    FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
                }
            }
        }

        if (PlayerPrefs.GetInt("Level 50") == 1)
        {
            if (PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0)
            {
                if (PlayerPrefs.GetInt("Closed") == 5)
                {
                    FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
                }
            }
        }


    }

    void OnMouseDown()
    {
        // Tapping the ball starts the hand fade in Update and clears comp.
        balltapped = true;
        comp = false;
        FindObjectOfType<AudioManager>().BallFall.Play();


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Goal")
        {
            FindObjectOfType<AudioManager>().CompSound.Play();
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();
        }

        if (col.gameObject.tag == "Gravity")
        {
            // Multiplying by -1 flips gravity on every Gravity trigger, so passing through two of
            // them restores it.
            myRig.gravityScale *= -1f;
        }

        if (col.gameObject.tag == "Hat")
        {
            // Substring(9) keeps everything after the first nine characters of the parent's name,
            // and the ball is moved to the object named Red hat plus that suffix; a suffix of 3
            // targets Red hat3. The parent's name needs at least nine characters.
            red = col.gameObject.transform.parent.name.Substring(9);
            RedHat = GameObject.Find("Red hat" + red);


            transform.position = RedHat.transform.position;


        }


    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "stickman")
        {
            // LevelComplete schedules SmokeEffect for 0.8 s later, so setting smoke after the call
            // still takes effect.
            LevelComplete();
            levelfail = true;
            smoke = true;

            FindObjectOfType<PlayerScript>().PowerComp = true;

        }

        // Untagged colliders are treated as plain obstacles. ObsTouched is reset after 0.3 s,
        // which stops rapid contacts from stacking collision sounds.
        if (col.collider.tag == "Untagged")
        {
            if (!ObsTouched)
            {
                // The int overload of Random.Range excludes its upper bound, so any index from 0
                // to Length-1 can be picked.
                FindObjectOfType<AudioManager>().ColSound[Random.Range(0, FindObjectOfType<AudioManager>().ColSound.Length)].Play();
                ObsTouched = true;
                Invoke("ObsTrue", 0.3f);
            }
        }

        if (col.collider.tag == "GoalChild")
        {
            if (!ObsTouched)
            {
                FindObjectOfType<AudioManager>().Spring.Play();

                ObsTouched = true;
                // Spring contacts hold the sound lock longer, for 1 s.
                Invoke("ObsTrue", 1f);
            }
        }

        if (col.collider.tag == "Enemy")
        {

        }
    }

    void ObsTrue()
    {
        ObsTouched = false;
    }

    // Update is called once per frame
    void Update()
    {



        if (balltapped)
        {
            // This is the same fade as the main menu, removing about 3% of the remaining alpha per
            // frame at 60 fps.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);

            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }



        }

        // Below 0.1 alpha the hands are deactivated. Nothing in this class raises alpha again, so
        // the hands stay hidden for the rest of the level.
        if (alpha <= 0.1f)
        {
            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].SetActive(false);
            }
        }

        // After completion, objects tagged BG are dimmed toward 0.4 grey. They are searched for
        // again every frame.
        if (comp)
        {
            BGcolor = Mathf.Lerp(BGcolor, 0.4f, Time.deltaTime * 3);
            GameObject[] bgs = GameObject.FindGameObjectsWithTag("BG");
            for (int i = 0; i < bgs.Length; i++)
            {
                bgs[i].GetComponent<SpriteRenderer>().color = new Color(BGcolor, BGcolor, BGcolor, 1);
            }
        }




    }

    void LoadNextScene()
    {
        Debug.Log(SceneManager.GetActiveScene().name + " Displayed");
    }

    public void LevelComplete()
    {
        // The particle colour is picked at random from myCol and set on the first child of the
        // Effects prefab.
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = myCol[Random.Range(0, myCol.Length)];
        comp = true;
        GenerateParticles();
        // On the last scene in Build Settings nothing is scheduled, so play stays on that level.
        if (SceneManager.GetActiveScene().buildIndex + 1 < SceneManager.sceneCountInBuildSettings)
        {
            Invoke("SmokeEffect", 0.8f);
            Invoke("Next", 1.3f);

            Debug.Log(SceneManager.GetActiveScene().name + " Loaded in Asynchro");
        }
        else
        {

            Debug.Log("Load the Next Scene in Build Settings");
        }

    }

    void GenerateParticles()
    {
        // A copy of Effects is spawned 5 units below the camera at a random x from -2.5 to 2.5.
        // Its height scale is a random int from 50 to 89, and it is drawn at sorting order -15.
        var effect = Instantiate(Effects, Camera.main.transform.position + new Vector3(Random.Range(-2.5f, 2.5f), -5, 10), Quaternion.identity);
        effect.transform.localScale = new Vector3(10, Random.Range(50, 90), 1);
        effect.transform.GetChild(0).gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = -15;
        effect.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = myCol[Random.Range(0, myCol.Length)];
    }

    public void Next()
    {
        // LoadScene takes effect at the end of the frame, so the counter update below still runs.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        PlayerPrefs.SetInt("next", PlayerPrefs.GetInt("next") + 1);

        // The counter goes to 1 and then to 2, which shows an ad and resets it to 0, so an ad
        // appears after every second completed level.
        if (PlayerPrefs.GetInt("next") == 2)
        {
            Advertisement.Show();
            PlayerPrefs.SetInt("next", 0);
        }

    }

    void SmokeEffect()
    {
        // smoke limits the trigger and the swipe sound to one play per completion, and it is
        // cleared afterwards.
        if (smoke)
        {
            anim.SetTrigger("SmokeIn");
            FindObjectOfType<AudioManager>().Swipe.Play();
            smoke = false;
        }
    }

}
