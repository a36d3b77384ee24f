// Stand-in for the Unity engine: rigidbodies and colliders. Engine.Physics integrates the bodies each physics step
// (mass 1) and sends OnTriggerEnter / OnTriggerExit when two colliders, one of them a trigger, come to overlap or part.
namespace UnityEngine
{
    public enum ForceMode { Force, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += mode == ForceMode.Force ? force * Engine.frame : force;
        }

        public void AddRelativeForce(Vector3 force)
        {
            AddForce(transform.rotation * force);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) angularVelocity += mode == ForceMode.Force ? torque * Engine.frame : torque;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>Set by the host: the collider is a sphere of this radius around its object.</summary>
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
    }
}
