/*
 * Places the camera at (xMax, yMin) on wake, waits one second, then slides it to the origin at
 * Speed units per second. Once it lands exactly on the origin, it follows the object named
 * Circle512X512 each late update, clamping x and y to the serialized bounds.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    float Speed = 5f;
    [SerializeField]
    float xMax;
    [SerializeField]
    float yMax;
    [SerializeField]
    float xMin;
    [SerializeField]
    float yMin;
    GameObject target;
    bool canMove;
    bool wait;
    void Awake()
    {
        transform.position = new Vector3(xMax, yMin, -10);
    }
    void Start()
    {

        Invoke("CamMove", 1);
    }

    // Update is called once per frame
    void Update()
    {
        // The target is looked up by name every frame, so a newly spawned object is picked up
        // again.
        target = GameObject.Find("Circle512X512");
    }
    void LateUpdate()
    {
        if (!canMove && wait)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 0, -10), Speed * Time.deltaTime);
        }
        if (target != null && canMove)
        {
            transform.position = new Vector3(Mathf.Clamp(target.transform.position.x, xMin, xMax), Mathf.Clamp(target.transform.position.y, yMin, yMax), transform.position.z);

        }
        if (transform.position == new Vector3(0, 0, -10))
        {
            canMove = true;
        }
    }
    void CamMove()
    {
        wait = true;
    }
}
