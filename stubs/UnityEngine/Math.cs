// Plain stand-in for the Unity engine: vectors, rotations held as Euler angles, colours and rays.
using System;
using System.Globalization;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns zero.
        /// </summary>
        public Vector2 normalized => new Vector2(x / magnitude, y / magnitude);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }

    /// <summary>Holds Euler angles in degrees; turns a vector about Z, then X, then Y, as Unity does.</summary>
    public struct Quaternion {
        readonly Vector3 angles;

        internal Quaternion(Vector3 angles) {
            this.angles = angles;
        }

        /// <summary>
        /// Angles are only wrapped into 0 to 360, so (100, 0, 0) stays as it is, where Unity would
        /// give the equivalent (80, 180, 180).
        /// </summary>
        public Vector3 eulerAngles => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));

        public static Quaternion LookRotation(Vector3 forward) {
            double yaw = Math.Atan2(forward.x, forward.z), pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
            return new Quaternion(new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) {
            double a = q.angles.x * Math.PI / 180, b = q.angles.y * Math.PI / 180, c = q.angles.z * Math.PI / 180;
            double x = v.x * Math.Cos(c) - v.y * Math.Sin(c), y = v.x * Math.Sin(c) + v.y * Math.Cos(c), z = v.z;
            double y2 = y * Math.Cos(a) - z * Math.Sin(a), z2 = y * Math.Sin(a) + z * Math.Cos(a);
            return new Vector3((float)(x * Math.Cos(b) + z2 * Math.Sin(b)), (float)y2, (float)(z2 * Math.Cos(b) - x * Math.Sin(b)));
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Ray {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }
}
