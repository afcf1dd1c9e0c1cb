/*
 * Lets the player drag an obstacle inside a rectangle after holding it for 0.4 seconds.
 * OnMouseDown records the offset between the touch and the object and sets tapped. Update adds up
 * hold time while the touch stays on a collider with this object's name, then makes the object
 * follow the touch, with time at half speed and a darker backdrop. OnMouseUp restores normal time
 * and clears the hold state.
 */
using UnityEngine;

public class ObstacleMove : MonoBehaviour
{
    [SerializeField] GameObject obstacleBG;


    [SerializeField] float xMin, xMax, yMin, yMax;
    bool tapped;
    float tappedTime;


    Vector3 grabOffset;
    // Use this for initialization
    void Start()
    {
        // The resting backdrop is black at 15% opacity. It darkens to 40% while the obstacle is
        // dragged.
        obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.15f);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // The match is by name, so another object with the same name also adds to this
                // hold time.
                if (hit.collider.name == gameObject.name)
                {
                    tappedTime += Time.deltaTime;
                }
            }
        }
        if (tapped && tappedTime >= 0.4f)
        {
            // Time.timeScale is global, so every moving body in the scene slows to half speed
            // during a drag.
            Time.timeScale = 0.5f;
            obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.4f);
            // The same +10 on z is added in OnMouseDown, so it cancels out in the offset.
            // Subtracting grabOffset keeps the grab point under the finger: grabbing 0.5 right of the
            // centre keeps the centre 0.5 left of the touch.
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 10) - grabOffset;
            // Clamping after the move keeps x within [xMin, xMax] and y within [yMin, yMax].
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xMin, xMax), Mathf.Clamp(transform.position.y, yMin, yMax), transform.position.z);

        }

    }

    void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().Tap.Play();
        grabOffset = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 10) - transform.position;


        tapped = true;
    }

    void OnMouseUp()
    {
        Time.timeScale = 1;
        tapped = false;
        tappedTime = 0;
        obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.15f);
    }
}
