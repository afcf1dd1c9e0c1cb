using UnityEngine;

public class DestroyParticle : MonoBehaviour
{
    ParticleSystem part;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ParticleSystem>().isPlaying)
            return;

        Destroy(gameObject);
    }
}
