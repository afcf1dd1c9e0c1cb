/*
 * Spins a wheel by Speed degrees around z on every frame, so its turning rate follows the frame
 * rate.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour
{
    public float Speed;

    // Use this for initialization
    void Start()
    {

    }

    //Here we rotate the wheel ;
    void Update()
    {
        transform.Rotate(0, 0, Speed);
    }


}
