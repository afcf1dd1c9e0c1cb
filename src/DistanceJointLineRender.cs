/*
 * Draws a three-point line each frame from this object's first child, through the DistanceJoint2D
 * connected anchor, to its second child. It spawns a Knob prefab at the anchor once in Start.
 */
using UnityEngine;

public class DistanceJointLineRender : MonoBehaviour
{
    LineRenderer myLine;
    [SerializeField]
    GameObject Knob;
    [SerializeField]
    Material mat;
    DistanceJoint2D myDis;
    // Use this for initialization
    void Start()
    {
        myLine = GetComponent<LineRenderer>();
        myDis = GetComponent<DistanceJoint2D>();
        Instantiate(Knob, myDis.connectedAnchor, Quaternion.identity);
        myLine.material = mat;
        myLine.numCornerVertices = 90;
        myLine.numCapVertices = 90;
        // Update writes indices 0 to 2, so the line needs exactly three points and the object
        // needs at least two children.
        myLine.positionCount = 3;
    }

    // Update is called once per frame
    void Update()
    {
        myLine.SetPosition(0, gameObject.transform.GetChild(0).position );
        myLine.SetPosition(1, myDis.connectedAnchor);
        myLine.SetPosition(2, gameObject.transform.GetChild(1).position );
    }
}
