// Stand-in for Unity's 2D physics (not a physics engine): circle colliders, bodies that move by
// their velocity, contact messages (sent by Engine) and a point raycast. No gravity, no response.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public float gravityScale = 1;
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = velocity + force * (1 / 60f);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            CircleCollider2D hit = Engine.All<CircleCollider2D>().Find(c => ((Vector2)c.transform.position - origin).magnitude <= c.radius);
            return new RaycastHit2D { collider = hit };
        }
    }

    public class HingeJoint2D : Component
    {
        public Vector2 connectedAnchor;
    }

    public class DistanceJoint2D : Component
    {
        public Vector2 connectedAnchor;
    }
}
