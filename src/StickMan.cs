/*
 * When a collider whose tag contains "Player" hits this object, spawns the blood prefab at its
 * position and plays the AudioManager's stickman sound.
 */
using UnityEngine;

public class StickMan : MonoBehaviour {
    public GameObject blood;
	void Start () {
		
	}
    void OnCollisionEnter2D(Collision2D hit)
    {
        // Contains matches on a substring, so any tag with "Player" in it counts.
        if (hit.collider.tag.Contains("Player"))
        {
            Instantiate(blood, transform.position, Quaternion.identity);
            FindObjectOfType<AudioManager>().Stickman.Play();
        }
    }


}
