/*
 * Keeps the first instance through scene loads and destroys any later copy at once, using the
 * static field.
 */
using UnityEngine;

public class DntDestroyOnLoad : MonoBehaviour
{
    public static DntDestroyOnLoad bgMusicInstance;
    void Awake()
    {
        if (bgMusicInstance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {

            DontDestroyOnLoad(gameObject);
            bgMusicInstance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
