/*
 * Draws a line from this object to its HingeJoint2D connected anchor every frame. A Knob prefab is
 * spawned once at the anchor in Start.
 */
using UnityEngine;

public class LineRenderScript : MonoBehaviour
{
    LineRenderer myLine;
    [SerializeField]
    GameObject Knob;
    [SerializeField]
    Material mat;
    // Use this for initialization
    void Start()
    {
        myLine = GetComponent<LineRenderer>();
        Instantiate(Knob,gameObject.GetComponent<HingeJoint2D>().connectedAnchor,Quaternion.identity);
        myLine.material = mat;
        myLine.numCapVertices = 90;
    }

    // Update is called once per frame
    void Update()
    {
        myLine.SetPosition(0, transform.position);
        myLine.SetPosition(1, gameObject.GetComponent<HingeJoint2D>().connectedAnchor);
    }
}
