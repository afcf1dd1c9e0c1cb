/*
 * Starts loading MainMenu in the background without activating it, then allows activation after
 * five seconds, so this screen stays up at least that long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    AsyncOperation async;
    void Start()
    {
        StartCoroutine("load");
        Invoke("ActivateScene", 5);

    }
    IEnumerator load()
    {
        async = SceneManager.LoadSceneAsync("MainMenu");
        async.allowSceneActivation = false;
        yield return async;

    }
    public void ActivateScene()
    {
        async.allowSceneActivation = true;
    }
}
