// Stand-in for the Unity engine's API, which is not rebuilt: only the members that the scripts in
// src/ call, plus what a host needs to build a scene. The math is real; there is no physics step
// and no renderer (draw calls write a line to standard output).
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        // Turns about z, then x, then y, as System.Numerics' yaw, pitch, roll does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = N.Vector3.Normalize(forward);
            return Euler(-MathF.Asin(f.Y) * Mathf.Rad2Deg, MathF.Atan2(f.X, f.Z) * Mathf.Rad2Deg, 0);
        }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
                float Deg(float rad) => ((rad * Mathf.Rad2Deg) % 360 + 360) % 360;
                return new Vector3(Deg(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Deg(MathF.Atan2(f.x, f.z)), Deg(MathF.Atan2(r.y, u.y)));
            }
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float LerpAngle(float a, float b, float t)
        {
            var delta = ((b - a) % 360 + 360) % 360;
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }
    }

    /// <summary>
    /// A plain settable field that the host fills in; in Unity deltaTime is read-only and set by
    /// the engine.
    /// </summary>
    public static class Time { public static float deltaTime; }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>
        /// An axis that was never set gives 0 in this stub, whereas Unity throws for an axis name
        /// not set up in its input manager.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
    }

    public class Object
    {
        /// <summary>
        /// Tests only for a null reference; Unity's conversion is also false for an object that has
        /// been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform;
        public GameObject() { transform = AddComponent<Transform>(); }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
    }

    // The body is not moved: it sums the world force and the torque about its position for the
    // host to read and clear each tick.
    public class Rigidbody : Component
    {
        public bool freezeRotation;
        public Vector3 force, torque;
        public void AddRelativeForce(Vector3 f) => force += transform.rotation * f;
        public void AddForceAtPosition(Vector3 f, Vector3 at)
        {
            force += f;
            torque += (Vector3)N.Vector3.Cross(at - transform.position, f);
        }
    }

    // The one shape known here: a flat plane through its transform's position, facing its up.
    public class Collider : Component
    {
        public Collider() { Physics.colliders.Add(this); }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point, normal;
    }

    /// <summary>
    /// Empty here, unlike Unity's LayerMask, which holds a layer bit mask.
    /// </summary>
    public struct LayerMask { }

    public static class Physics
    {
        public static List<Collider> colliders = new List<Collider>();
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            var found = false;
            var d = N.Vector3.Normalize(direction);
            foreach (var collider in colliders)
            {
                N.Vector3 normal = collider.transform.up;
                var facing = N.Vector3.Dot(normal, d);
                if (MathF.Abs(facing) < 1e-6f) continue;
                var t = N.Vector3.Dot(collider.transform.position - origin, normal) / facing;
                if (t < 0 || (found && t >= hit.distance)) continue;
                found = true;
                hit = new RaycastHit { distance = t, point = origin + (Vector3)(d * t), normal = normal };
            }
            return found;
        }
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end) => Console.WriteLine($"line {start} -> {end}");
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine(FormattableString.Invariant($"wire sphere at {center}, radius {radius}"));
    }

    /// <summary>
    /// The menu path is ignored; in Unity it places the script in the Add Component menu.
    /// </summary>
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
