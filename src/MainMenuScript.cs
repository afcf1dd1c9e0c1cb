/*
 * Drives the main menu: each frame it copies the promo icon once it has loaded, handles taps on
 * menu buttons by raycasting the touch point, and fades the hand sprites after the ball is tapped.
 * Start begins loading LevelMenu in the background with activation held back, so that load never
 * switches scenes by itself. Button taps only act while Time.timeScale is 1. Opening the credits
 * sets it to 0, which blocks every button here until the time scale returns to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{

    [SerializeField] Sprite[] BG;


    public GameObject[] hand;
    float alpha;
    public bool balltapped;

    public AsyncOperation Masync;

    public Vector3 PlanePos;

    public GameObject CreditsCanvas;

    public Image IconImage;


    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        // Setting allowSceneActivation to false keeps the loaded scene from replacing the menu as
        // soon as loading finishes.
        Masync = SceneManager.LoadSceneAsync("LevelMenu");
        Masync.allowSceneActivation = false;
    }

    // Update is called once per frame
    void Update()
    {

        // This is checked every frame, so the sprite is assigned again on each frame after the
        // icon has arrived.
        if(GamePromoManager._GamePromoManager.iconloaded)
        {
            IconImage.sprite = GamePromoManager._GamePromoManager.Loadediconsprite;
        }

        Buttons();
        Animations();

        if (balltapped)
        {
            // Lerping toward 0 with a factor of deltaTime*2 gives an exponential fade: at 60 fps
            // each frame removes about 3.3% of the remaining alpha.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);

            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                // Switching the hands to Dynamic hands them to physics, so they fall while they
                // fade.
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }

        }
        if (!balltapped)
        {
            alpha = Mathf.Lerp(alpha, 1, 0.05f);



            for (int i = 0; i < hand.Length; i++)
            {

            }

        }
    }

    void Buttons()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A ray with zero direction only reports a collider lying under the touch point, which
            // lets any 2D collider act as a button.
            RaycastHit2D hits = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hits.collider != null)
            {

                if (hits.collider.name == "btnPrivacyPolicy")
                {
                    if (Time.timeScale == 1)
                    {
                        Application.OpenURL("https://www.example.com/privacy-policy");
                    }
                }
                if (hits.collider.name == "btnShare")
                {
                    if (Time.timeScale == 1)
                    {
                        FindObjectOfType<NativeShare>().ShareScreenshotWithText();
                    }
                }
                if (hits.collider.name == "btnCredits")
                {
                    if (Time.timeScale == 1)
                    {
                        if (!CreditsCanvas.activeSelf)
                        {
                            Time.timeScale = 0;
                            CreditsCanvas.SetActive(true);
                        }
                    }
                }
            }

            // With nothing hit, the method returns here before the btnPlay name check reads
            // hits.collider.
            if (hits.collider == null)
            {
                return;
            }

            if (hits.collider.name == "btnPlay")
            {
                if (Time.timeScale == 1)
                {
                    // The ad is requested first, then the LevelMenu load begun in Start is let
                    // through and the tap sound plays.
                    Advertisement.Show();
                    Masync.allowSceneActivation = true;
                    FindObjectOfType<AudioManager>().ButtonTap.Play();

                }


            }
        }
    }

    public void OpenUrl()
    {
        // This method is public so a UI event can call it, and it opens the link stored by the
        // promo manager alongside the icon.
        Application.OpenURL(GamePromoManager._GamePromoManager.LoadediconLink);
    }

    void Animations()
    {
    }


    void OnMouseDown()
    {
        if (Time.timeScale == 1)
        {
            balltapped = true;
        }
    }
}
