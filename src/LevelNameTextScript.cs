using UnityEngine;
using UnityEngine.UI;

public class LevelNameTextScript : MonoBehaviour
{
    Text myTex;
    // Use this for initialization
    void Start()
    {

        myTex = GetComponent<Text>();
        myTex.text = transform.parent.parent.gameObject.name;


    }

    // Update is called once per frame
    void Update()
    {

    }
}
