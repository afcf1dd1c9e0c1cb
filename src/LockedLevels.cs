/*
 * Sets a level ball's locked or unlocked look at wake. The parent's name gives the level number
 * for the PlayerPrefs key. A stored 1 enables the collider and label; any other value greys the
 * ball, its lock child and two sibling sprites.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockedLevels : MonoBehaviour
{
    string levelName;
    // Use this for initialization
    void Awake()
    {
        // The ball starts in the locked state, so it stays inert before the key is checked.
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        GetComponentInChildren<MeshRenderer>().enabled = false;
        GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, .7f);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // int.Parse drops leading zeros, so a parent named 05 gives "Level 5". A non-numeric name
        // throws.
        levelName = "Level " + int.Parse(gameObject.transform.parent.name);
        UnLockLevels();

    }
    void UnLockLevels()
    {
        // An unlocked level keeps the body kinematic as set above, and only the collider, label
        // and colour change.
        if (PlayerPrefs.GetInt(levelName) == 1)
        {
            
            GetComponent<CircleCollider2D>().enabled = true;
            GetComponentInChildren<MeshRenderer>().enabled = true;
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            GetComponentInChildren<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);

            GetComponent<SpriteRenderer>().color = new Color(.6f, .6f, .6f, .8f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, .9f);
            gameObject.transform.parent.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, .9f);
            gameObject.transform.parent.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, .9f);
        }

    }
}
