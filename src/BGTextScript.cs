using UnityEngine;
using UnityEngine.SceneManagement;

public class BGTextScript : MonoBehaviour
{
    MeshRenderer myMesh;
    TextMesh myText;
    // Use this for initialization
    void Awake()
    {
        myMesh = GetComponent<MeshRenderer>();
        myMesh.sortingOrder = -19;
        myText = GetComponent<TextMesh>();
        myText.text = SceneManager.GetActiveScene().name.Substring(6);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
