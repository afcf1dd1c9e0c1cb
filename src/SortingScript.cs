/*
 * On wake, raises the mesh's sorting order to 2 and labels the TextMesh with its grandparent
 * object's name at font size 300.
 */
using UnityEngine;

public class SortingScript : MonoBehaviour {
    MeshRenderer myMesh;
    TextMesh myText;
    private void Awake() {
        myMesh = GetComponent<MeshRenderer>();
        myMesh.sortingOrder = 2;
        myText = GetComponent<TextMesh>();
        myText.text = gameObject.transform.parent.parent.gameObject.name;
        myText.fontSize = 300;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
