// Stand-in for the Unity engine's Rigidbody2D: no physics runs, the force is kept.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 force;

        public void AddForce(Vector2 added)
        {
            force.x += added.x;
            force.y += added.y;
        }
    }
}
