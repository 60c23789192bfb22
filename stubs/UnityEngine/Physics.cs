// A plain stand-in for the Unity engine: world-axis boxes, rigidbodies, their messages, raycasts and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool useGravity;

        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Bounds here are world-axis boxes around the transform's position. They ignore rotation,
        /// scale and any centre offset, all of which Unity's BoxCollider applies.
        /// </summary>
        internal Vector3 min => transform.position - size * 0.5f;
        internal Vector3 max => transform.position + size * 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static (Collider, Collider) Pair(Collider a, Collider b) => a.id < b.id ? (a, b) : (b, a);

        public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add(Pair(collider1, collider2));

        static BoxCollider[] Colliders() => GameObject.all.Where(go => go.activeInHierarchy)
            .SelectMany(go => go.components.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Colliders())
            {
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(box.min, axis), hi = Axis(box.max, axis);
                    if (d == 0)
                    {
                        if (o < lo || o > hi)
                        {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider is not null;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        internal static void Step()
        {
            foreach (GameObject go in GameObject.all.Where(go => go.activeInHierarchy).ToArray())
            {
                foreach (Rigidbody body in go.components.OfType<Rigidbody>())
                {
                    if (body.useGravity)
                    {
                        body.velocity.y -= 9.81f * Time.deltaTime;
                    }
                    body.velocity *= Math.Max(0, 1 - body.drag * Time.deltaTime);
                    body.transform.position += body.velocity * Time.deltaTime;
                }
            }

            BoxCollider[] boxes = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    var pair = Pair(a, b);
                    if (a.gameObject == b.gameObject || ignored.Contains(pair) || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        if (a.isTrigger || b.isTrigger)
                        {
                            Engine.Send(a.gameObject, "OnTriggerEnter", b);
                            Engine.Send(b.gameObject, "OnTriggerEnter", a);
                        }
                        else
                        {
                            // Only the enter message is sent, and the bodies are not pushed apart.
                            // Unity does separate solid colliders, also sends stay and exit
                            // messages, and needs a Rigidbody on at least one side.
                            Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                            Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                        }
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
            {
                Engine.Send(a.gameObject, "OnTriggerExit", b);
                Engine.Send(b.gameObject, "OnTriggerExit", a);
            }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }
    }

    public class Camera : Behaviour
    {
        public float pixelWidth = 1000, pixelHeight = 600, pixelsPerUnit = 100;

        public static Camera main => GameObject.all.Where(go => go.activeInHierarchy && go.CompareTag("MainCamera"))
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera is not null);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - pixelWidth / 2) / pixelsPerUnit, (position.y - pixelHeight / 2) / pixelsPerUnit, position.z);

        /// <summary>
        /// Every ray here points along +z from a point offset from the camera, as in an
        /// orthographic view at 100 pixels a unit. Unity uses the camera's rotation and projection
        /// instead.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
    }
}
