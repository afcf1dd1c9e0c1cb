/*
 * A spawned power object that destroys itself after 2.5 seconds or when it touches a
 * MainCamera-tagged trigger. When it collides with a stickman, it plays the shared smoke animation
 * and, 0.6 seconds later, advances the player through PlayerScript.Next.
 */
using UnityEngine;

public class BallPowerScript : MonoBehaviour
{
    Animator myAnim;
    // Use this for initialization
    void Start()
    {
        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();

        Invoke("des", 2.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "MainCamera")
        {
            Destroy(gameObject);
        }
    }
    void des()
    {
        Destroy(gameObject);
    }
    public void Smoke()
    {
        myAnim.SetTrigger("SmokeIn");
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("ddddd");
        // This uses Contains rather than equality, so any tag that includes "stickman" counts.
        if (col.collider.tag.Contains("stickman"))
        {
            Invoke("Next", 0.6f);
            myAnim.SetTrigger("SmokeIn");
        }
    }
    void Next()
    {
        FindObjectOfType<PlayerScript>().Next();
    }
}
