/*
 * Swings the local Euler angles around the starting angles, each axis being a sine of time with
 * its own frequency and its own limit in degrees.
 */
using UnityEngine;

public class TrignometricRotation : MonoBehaviour {
    public Vector3 AngleLimit;
    public Vector3 RotationFrequency;
    private Vector3 FinalRotation;
    private Vector3 StartRotation;

	void Start () {
        StartRotation = transform.localEulerAngles;
	}
	
	void Update () {
        // Example: AngleLimit.x 30 and frequency 2 sweep x between start minus 30 and start plus
        // 30 degrees, one full cycle every pi seconds.
        FinalRotation.x = StartRotation.x +Mathf.Sin(Time.timeSinceLevelLoad*RotationFrequency.x)*AngleLimit.x;
        FinalRotation.y = StartRotation.y + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.y) * AngleLimit.y;
        FinalRotation.z = StartRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.z) * AngleLimit.z;

        transform.localEulerAngles = new Vector3(FinalRotation.x, FinalRotation.y, FinalRotation.z);

    }
}
