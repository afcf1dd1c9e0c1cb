/*
 * On any trigger entry, plays smoke in, then 0.7 seconds later plays smoke out and lets
 * MainMenuScript's preloaded scene activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuBall : MonoBehaviour
{
    public Color[] myCol;
    Animator myAnim;

    void Start()
    {
        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();
    }
    void Update()
    {


    }
    void OnTriggerEnter2D(Collider2D col)
    {
        myAnim.SetTrigger("SmokeIn");
        Invoke("LoadNextScene", 0.7f);
    }
    void LoadNextScene()
    {
        myAnim.SetTrigger("SmokeOut");
        FindObjectOfType<MainMenuScript>().Masync.allowSceneActivation = true;

    }
}
