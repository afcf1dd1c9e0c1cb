/*
 * Moves a platform back and forth between its start position and that position plus movPos. It
 * goes out at upSpeed and comes back at downSpeed, both in units per second. While it is heading
 * out, it pushes any Player that collides with it along its local up axis by force.
 */
using UnityEngine;

public class MovingSpeed : MonoBehaviour
{

    public Vector3 movPos;

    Vector3 initPos;

    Vector3 finalPos;

    bool moveUp;

    [SerializeField] int upSpeed;
    [SerializeField] int downSpeed;
    [SerializeField] int force;

    // Use this for initialization
    void Start()
    {
        initPos = gameObject.transform.position;
        finalPos = gameObject.transform.position + movPos;

    }

    // Update is called once per frame
    void Update()
    {
        // Direction only flips at the endpoints. MoveTowards lands exactly on its target once the
        // target is within one step, so these equality checks are met.
        if (transform.position == initPos)
        {
            moveUp = true;
        }
        if (transform.position == finalPos)
        {
            moveUp = false;
        }

        if (moveUp)
        {
            transform.position = Vector3.MoveTowards(transform.position, finalPos, (upSpeed * Time.deltaTime));
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, initPos, (downSpeed * Time.deltaTime));
        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player" && moveUp)
        {
            // AddForce uses the default Force mode, so the push is applied over a single physics
            // step.
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * force);
        }
    }
}
