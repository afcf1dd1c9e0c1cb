/*
 * A trigger zone for a Player-tagged object that enters before the level is complete. It plays a
 * random fail sound, then after one second moves the camera to the origin and spawns a new player
 * at the Ball's starting position.
 */
using UnityEngine;

public class DeadScript : MonoBehaviour
{
    Vector3 startPos;
    [SerializeField]
    GameObject PlayerPrefab;
    public int deads;
    // Use this for initialization
    void Start()
    {

        startPos = GameObject.Find("Ball").transform.position;


    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player" && !FindObjectOfType<PlayerScript>().comp)
        {

            FindObjectOfType<AudioManager>().Fail[Random.Range(0, FindObjectOfType<AudioManager>().Fail.Length)].Play();
            Invoke("Respawn", 1);
            // Deaths 0, 4, 8 and so on show nothing. Other deaths show the offer only when no
            // power-ups are stored.
            if (deads % 4 == 0)
            {
            }
            else if (PlayerPrefs.GetInt("PowerUps") == 0)
            {
                FindObjectOfType<GameManager>().offerCanvasDisplay();

            }
            deads++;

        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {

    }
    void Respawn()
    {
        Camera.main.transform.position = new Vector3(0, 0, -10);
        Instantiate(PlayerPrefab, startPos, Quaternion.identity);
    }
}
