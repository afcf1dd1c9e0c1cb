/*
 * Moves the object every frame relative to its starting local position: x and y follow the tangent
 * of time since level load times each axis frequency, and z follows a sine.
 */
using UnityEngine;

public class TanMov : MonoBehaviour
{

    public Vector3 Distance;
    public Vector3 MovementFrequency;
    private Vector3 Moveposition;
    private Vector3 startPosition;
    public bool circular = false;
    // Use this for initialization
    void Start()
    {
        startPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Tan runs to infinity as its argument nears an odd multiple of pi/2: with frequency 1, x
        // leaps from far positive to far negative about 1.57 seconds after load.
        Moveposition.x = startPosition.x + Mathf.Tan(Time.timeSinceLevelLoad * MovementFrequency.x) * Distance.x;
        // Both branches use the same tangent formula for y.
        if (circular)
        {
            Moveposition.y = startPosition.y + Mathf.Tan(Time.timeSinceLevelLoad * MovementFrequency.y) * Distance.y;
        }
        else
        {
            Moveposition.y = (startPosition.y) + Mathf.Tan(Time.timeSinceLevelLoad * MovementFrequency.y) * Distance.y;
        }
        Moveposition.z = (startPosition.z) + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.z) * Distance.z;
        transform.localPosition = new Vector3(Moveposition.x, Moveposition.y, Moveposition.z);
    }
}
