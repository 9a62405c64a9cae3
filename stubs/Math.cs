// Stands in for the Unity engine (UnityEngine): the vectors, rotations and maths that the game's
// scripts call. Left-handed axes as Unity's: y up, z forward.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// Only an exactly zero magnitude gives zero here, where Unity returns zero for any
        /// magnitude at or below 1e-5.
        /// </summary>
        public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static Vector3 operator /(Vector3 a, float k) => new Vector3(a.x / k, a.y / k, a.z / k);
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    /// <summary>A rotation kept as its Euler angles, applied z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = MathF.PI / 180;
            float cz = MathF.Cos(q.euler.z * r), sz = MathF.Sin(q.euler.z * r);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            float cx = MathF.Cos(q.euler.x * r), sx = MathF.Sin(q.euler.x * r);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            float cy = MathF.Cos(q.euler.y * r), sy = MathF.Sin(q.euler.y * r);
            return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
        }
    }

    /// <summary>GUI.matrix is kept but not applied: the screen is the 1280x800 that the GUI is laid out for.</summary>
    public struct Matrix4x4
    {
        /// <summary>
        /// TRS ignores all three arguments and returns an empty matrix, where Unity builds the
        /// translation, rotation and scale matrix.
        /// </summary>
        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
        public override string ToString() => $"({x:0.#},{y:0.#},{width:0.#},{height:0.#})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static int CeilToInt(float f) => (int)MathF.Ceiling(f);

        public static float LerpAngle(float a, float b, float t)
        {
            float turn = ((b - a) % 360 + 360) % 360;
            if (turn > 180) turn -= 360;
            return a + turn * Clamp(t, 0, 1);
        }
    }
}
