/*
 * A power-up plane that flies toward a point that moves with the camera. Starting after 0.2
 * seconds, it drops a power ball from its first child every 0.13 seconds and pushes each one down
 * and to the left. A falling sound plays once at 1.5 seconds.
 */
using UnityEngine;

public class PlanePowerScript : MonoBehaviour
{

    public GameObject powerBall;

    // Use this for initialization
    void Start()
    {

        InvokeRepeating("GeneratePowerBall", 0.2f, 0.13f);
        Invoke("BallFall", 1.5f);

    }

    // Update is called once per frame
    void Update()
    {
        // The target sits 8 units right of and 3.5 units above the camera, and the plane moves a
        // fixed 0.08 units toward it each frame.
        transform.position = Vector3.MoveTowards(transform.position, Camera.main.transform.position + new Vector3(8, 3.5f, 9.99f), 0.08f);

    }

    void GeneratePowerBall()
    {
        GameObject go = Instantiate(powerBall, gameObject.transform.GetChild(0).position, Quaternion.identity);
        // A force of (-1,-1)*120 pushes each ball down and to the left with equal x and y parts.
        go.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, -1) * 120);

    }

    void BallFall()
    {
        FindObjectOfType<AudioManager>().BallAirFall.Play();
    }

    void OnCollisionEnter2d(Collision2D hit)
    {

    }
}
