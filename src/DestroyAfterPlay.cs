/*
 * Survives scene loads until its AudioSource clip's length has elapsed, then destroys itself.
 */
using UnityEngine;

public class DestroyAfterPlay : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Invoke("Des", GetComponent<AudioSource>().clip.length);

    }
    void Des()
    {
        Destroy(gameObject);
    }
}
