/*
 * Fetches a JSON list of promo entries and a separate JSON list of icon entries over HTTP, picks
 * one of each at random, downloads its image, and shows the promo image as a full-screen IMGUI
 * overlay with play and close buttons. Start launches the icon fetch and the promo fetch side by
 * side, and each parse step fills the shared lists before starting the matching image download,
 * which sets AdLoaded or iconloaded. OnGUI draws only while AdLoaded and showAd are both true.
 * Closing clears showAd and reruns Start, and Space or ShowPromoAdvertisement sets showAd again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;
/// <summary>
/// Holds the title, ID and per-button title and image strings that ProcessIconjson reads from the
/// icon JSON.
/// </summary>
public class parseJsonIcon
{	
	
	public string 		title		= null;
	public string	 	id 			= null;
	public ArrayList 	but_title 	= null;
	public ArrayList 	but_image 	= null;
}
[System.Serializable]
public class PromoData
{
    /// <summary>
    /// Filled from each button's title field; OnGUI opens the entry at index as a URL.
    /// </summary>
    public List<string> PlayLink = new List<string>();
    public List<string> ImgLink = new List<string>();
    /// <summary>
    /// Receives the same image strings as ImgLink, in the same order.
    /// </summary>
    public List<string> PortraitImg = new List<string>();
}
[System.Serializable]
public class IconPromo
{
    /// <summary>
    /// The same index pairs a button's title, kept as its play link, with its image, kept as its
    /// icon URL.
    /// </summary>
    public List<string> PlayLinks = new List<string>();
    public List<string> IconLinks = new List<string>();
}
public class GamePromoManager : MonoBehaviour {
    /// <summary>
    /// Set by the first instance enabled; any later instance destroys its own GameObject.
    /// </summary>
    public static GamePromoManager _GamePromoManager;
    public bool IsPortrait;

    [HideInInspector]
    public PromoData promoData;
    [HideInInspector]
    public IconPromo iconPromo;
    
    private string url;
    private string IconUrl;

    private string LandScapeUrl = "http://promo.example/GameLinks.json";
    private string PortraitUrl = "http://promo.example/GameLinksPort.json";
    private string IconLinks = "http://promo.example/Icons/IconLinks.json";

    /// <summary>
    /// Starts true, so the overlay appears as soon as the first promo image loads.
    /// </summary>
    private bool showAd = true;
    JsonData jsonValue;
    JsonData jsonIconValue;
    /// <summary>
    /// Random button index chosen by LoadAd; OnGUI uses it to pick the play link.
    /// </summary>
    private int index;
    private int index2;
    private bool AdLoaded;

    /// <summary>
    /// Kept as fields so OnGUI can still draw wwwtex.texture after LoadAd has finished.
    /// </summary>
    WWW wwwtex , wwwtex2;

    [HideInInspector]
    public bool iconloaded;
    [HideInInspector]
    public Sprite Loadediconsprite;
    [HideInInspector]
    public string LoadediconLink;

    [SerializeField] private Texture buttonClose;
    [SerializeField] private Texture buttonPlay;

    string scenename;

    void OnEnable()
    {
        if (_GamePromoManager)
        {
            // Destroying the duplicate here keeps it from running Start and fetching a second
            // time.
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            _GamePromoManager = this;
        }
    }

    IEnumerator Start()
    {
        // Runs alongside the promo fetch below; neither waits for the other.
        StartCoroutine(iconsloading());
        if (IsPortrait)
        {
            url =PortraitUrl;
        }
        else
        {
            url = LandScapeUrl;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            Processjson(www.text);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }
    }
    IEnumerator iconsloading()
    {
       
        IconUrl =IconLinks;
        WWW wwwIc = new WWW(IconUrl);
        yield return wwwIc;
        if (wwwIc.error == null)
        {
            ProcessIconjson(wwwIc.text);
        }
        else
        {
            Debug.Log("ERROR: " + wwwIc.error);
        }
    }
    private void ProcessIconjson(string jsonString)
    {

        // Relies on an object with title, ID and a buttons array whose items each have title and
        // image.
        jsonIconValue = JsonMapper.ToObject(jsonString);
        parseJsonIcon r = new parseJsonIcon();
        r.title = jsonIconValue["title"].ToString();
        r.id = jsonIconValue["ID"].ToString();
        r.but_title = new ArrayList();
        r.but_image = new ArrayList();

        // Appends without clearing, so each rerun of Start adds the buttons again after the
        // earlier ones.
        for (int x = 0; x < jsonIconValue["buttons"].Count; x++)
        {
            iconPromo.PlayLinks.Add(jsonIconValue["buttons"][x]["title"].ToString());
            iconPromo.IconLinks.Add(jsonIconValue["buttons"][x]["image"].ToString());
            r.but_title.Add(jsonIconValue["buttons"][x]["title"].ToString());
            r.but_image.Add(jsonIconValue["buttons"][x]["image"].ToString());
        }
        // Started only after the lists are filled, because LoadIconsad indexes into them.
        StartCoroutine(LoadIconsad());
    }
    private void Processjson(string jsonString)
    {
        jsonValue = JsonMapper.ToObject(jsonString);
        parseJSON r = new parseJSON();
        r.title = jsonValue["title"].ToString();
        r.id = jsonValue["ID"].ToString();
        r.but_title = new ArrayList();
        r.but_image = new ArrayList();

        for (int x = 0; x < jsonValue["buttons"].Count; x++)
        {
            // The button's title field is what gets stored as the play link.
            promoData.PlayLink.Add(jsonValue["buttons"][x]["title"].ToString());
            promoData.ImgLink.Add(jsonValue["buttons"][x]["image"].ToString());
            promoData.PortraitImg.Add(jsonValue["buttons"][x]["image"].ToString());
            r.but_title.Add(jsonValue["buttons"][x]["title"].ToString());
            r.but_image.Add(jsonValue["buttons"][x]["image"].ToString());
        }
        StartCoroutine(LoadAd());
    }
    public IEnumerator LoadIconsad()
    {
        // Integer Random.Range excludes its maximum: with 4 buttons, index2 is 0 to 3.
        index2 = Random.Range(0, jsonIconValue["buttons"].Count);
        wwwtex2 = new WWW(iconPromo.IconLinks[index2]);
        // The request already started above, so this wait overlaps the download and the next yield
        // waits only for what is left.
        yield return new WaitForSeconds(2);
        yield return wwwtex2;
        if (wwwtex2.error == null && wwwtex2.texture != null)
        {
            iconloaded = true;
            // The sprite covers the whole texture, with its pivot at the centre and 100 pixels per
            // unit.
            Loadediconsprite = Sprite.Create(wwwtex2.texture, new Rect(0f, 0f, wwwtex2.texture.width, wwwtex2.texture.height), new Vector2(0.5f, 0.5f), 100f);
            LoadediconLink = iconPromo.PlayLinks[index2];
            Debug.Log("icon loaded");
        }
        else
        {
            Debug.Log("No Detwork or ad not loaded");
            iconloaded = false;
        }
    }
    public IEnumerator LoadAd()
    {
        index = Random.Range(0, jsonValue["buttons"].Count);
        if (IsPortrait)
        {
        }
        else
        {
            wwwtex = new WWW(promoData.PortraitImg[index]);
        }
        // This request replaces any made just above, so the image shown always comes from ImgLink.
        wwwtex = new WWW(promoData.ImgLink[index]);
        yield return new WaitForSeconds(2);
        yield return wwwtex;
        if (wwwtex.error == null && wwwtex.texture != null)
        {
            AdLoaded = true;
            Debug.Log("add loaded");
        }
        else
        {
            Debug.Log("No Detwork or ad not loaded");
            AdLoaded = false;
        }
    }
    private void OnGUI()
    {
        if (AdLoaded && showAd)
        {
          
            // Stretches the downloaded texture over the whole screen with alpha blending on.
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), wwwtex.texture, ScaleMode.StretchToFill, true, 2f);
            // Play button, 150 by 150, at the left edge with its top at half the screen height.
            if (GUI.Button(new Rect(0, Screen.height / 2, 150, 150), buttonPlay))
            {
                Application.OpenURL(promoData.PlayLink[index]);
            }
            // Close button of the same size, flush with the right edge.
            if (GUI.Button(new Rect(Screen.width - 150, Screen.height / 2, 150, 150), buttonClose))
            {
                OnAdClose();
            }
        }
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnAdClose();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ShowPromoAdvertisement();
        }
    }
    public void ShowPromoAdvertisement()
    {
        showAd = true;
    }
    public void OnAdClose()
    {
        showAd = false;
        // Rerunning Start fetches both JSON files again and picks new random entries; AdLoaded
        // keeps its old value, so the overlay is hidden only until showAd is set again.
        StartCoroutine(Start());
    }
}
