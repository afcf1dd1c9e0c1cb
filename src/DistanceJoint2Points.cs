/*
 * Draws a two-point line from just above this object to its DistanceJoint2D connected anchor. It
 * spawns a Knob prefab at the anchor once in Start.
 */
using UnityEngine;

public class DistanceJoint2Points : MonoBehaviour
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
    }

    // Update is called once per frame
    void Update()
    {
        // The 0.25 offset raises the line's start above the object's pivot.
        myLine.SetPosition(0, gameObject.transform.position + new Vector3(0, .25f, 0));
        myLine.SetPosition(1, myDis.connectedAnchor);
    }
}
