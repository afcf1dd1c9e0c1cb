/*
 * Pulses the local scale around its starting value with a separate sine wave per axis.
 */
using UnityEngine;

public class TrignometricScale : MonoBehaviour {
    public Vector3 ScaleLimit;
    public Vector3 ScaleFrequency;
    private Vector3 FinalScale;
    private Vector3 StartScale;

    void Start () {
        StartScale = transform.localScale;
	}
	
	void Update () {
        // A ScaleLimit larger than the start scale drives the axis negative and mirrors it: start
        // 1 with limit 1.5 reaches -0.5.
        FinalScale.x = StartScale.x +Mathf.Sin(Time.timeSinceLevelLoad*ScaleFrequency.x)*ScaleLimit.x;
        FinalScale.y = StartScale.y + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.y) * ScaleLimit.y;
        FinalScale.z = StartScale.z + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.z) * ScaleLimit.z;

        transform.localScale = new Vector3(FinalScale.x, FinalScale.y, FinalScale.z);

    }
}
