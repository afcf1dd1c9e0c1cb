/*
 * Flips an obstacle by 180 degrees on a double tap. OnMouseDown counts taps, and Update rotates
 * the obstacle when a second tap arrives within 0.5 seconds of the first; otherwise it drops the
 * pending tap.
 */
using UnityEngine;

public class ObstacleRotate : MonoBehaviour
{

    float click;

    float clickTime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The timer only runs while a single tap is pending.
        if (click == 1 && clickTime < 0.5)
        {
            clickTime += Time.deltaTime;

        }

        if (click == 1 && clickTime >= 0.5)
        {
            click = 0;
            clickTime = 0;

        }

        if (click == 2 && clickTime < 0.5)
        {
            click = 0;
            clickTime = 0;
            transform.Rotate(0, 0, 180);
        }

        if (click == 2 && clickTime >= 0.5)
        {
            click = 0;
            clickTime = 0;

        }




    }

    void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().Tap.Play();
        click++;
    }
}
