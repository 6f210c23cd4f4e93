// Plain stand-in for the Unity engine: sphere colliders, ray and sphere casts, the character controller, rigidbodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public abstract class Collider : Component {
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        /// <summary>
        /// Every collider is treated as a sphere of this radius, the character controller too,
        /// whose height is ignored.
        /// </summary>
        internal abstract float Radius { get; }
    }

    public class SphereCollider : Collider {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class CharacterController : Collider {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 velocity;
        internal override float Radius => radius;

        public CollisionFlags Move(Vector3 motion) {
            Vector3 from = transform.position, p = from + motion;
            // Other colliders never block the motion, y is only held at 0 or above, and the flags
            // never report Below, unlike Unity's controller.
            transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
            velocity = motion / Time.fixedDeltaTime;
            CollisionFlags flags = CollisionFlags.None;
            foreach (Collider other in Physics.OverlapPath(from, transform.position, radius).Where(c => c != this)) {
                flags = CollisionFlags.Sides;
                Vector3 toward = (other.transform.position - transform.position).normalized;
                ControllerColliderHit hit = new ControllerColliderHit { collider = other, point = transform.position + toward * radius };
                foreach (MonoBehaviour b in gameObject.GetComponents().OfType<MonoBehaviour>()) {
                    Engine.Call(b, "OnControllerColliderHit", hit);
                }
            }
            return flags;
        }
    }

    public class ControllerColliderHit {
        public Collider collider;
        public Vector3 point;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component {
        public bool isKinematic;
        public Vector3 velocity;

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) {
            // Position and mode are ignored and the force is added straight to velocity, with no
            // mass and no turning, unlike Unity.
            velocity = velocity + force;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude < explosionRadius) {
                // The upwards modifier is ignored, unlike Unity.
                velocity = velocity + away.normalized * explosionForce * (1 - away.magnitude / explosionRadius);
            }
        }
    }

    public struct RaycastHit {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics {
        public const int AllLayers = -1;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            return Cast(ray.origin, ray.direction, 0, float.PositiveInfinity, out hitInfo);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            return Cast(origin, direction, 0, maxDistance, out hitInfo);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) {
            // Layer mask and trigger setting are ignored; every active collider can be hit.
            return Cast(origin, direction, radius, maxDistance, out hitInfo);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) {
            return OverlapPath(position, position, radius);
        }

        /// <summary>The colliders that a sphere touches on its way from one point to another.</summary>
        internal static Collider[] OverlapPath(Vector3 from, Vector3 to, float radius) {
            Vector3 path = to - from;
            float length = Vector3.Dot(path, path);
            return Colliders().Where(c => {
                float along = length == 0 ? 0 : Math.Clamp(Vector3.Dot(c.transform.position - from, path) / length, 0, 1);
                return (c.transform.position - (from + path * along)).magnitude < radius + c.Radius;
            }).ToArray();
        }

        static IEnumerable<Collider> Colliders() {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents().OfType<Collider>()).ToList();
        }

        /// <summary>The nearest sphere, grown by the cast's radius, that the ray enters ahead of its origin.</summary>
        static bool Cast(Vector3 origin, Vector3 direction, float grow, float maxDistance, out RaycastHit hitInfo) {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders()) {
                Vector3 toCentre = c.transform.position - origin;
                float r = c.Radius + grow, along = Vector3.Dot(toCentre, d);
                float miss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= r || along < 0 || miss > r * r) continue;
                float distance = along - (float)Math.Sqrt(r * r - miss);
                if (distance > maxDistance || distance >= hitInfo.distance) continue;
                Vector3 point = origin + d * distance;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = distance, collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
