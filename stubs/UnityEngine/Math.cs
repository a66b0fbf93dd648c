// Stand-in for the Unity engine: vectors, rotations, colours and Mathf, handed on to System.Numerics.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        internal SN.Vector3 Num { get { return new SN.Vector3(x, y, z); } }
        internal static Vector3 From(SN.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.Num + b.Num); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.Num - b.Num); }
        public static Vector3 operator *(Vector3 a, float d) { return From(a.Num * d); }
        public static Vector3 operator *(float d, Vector3 a) { return From(a.Num * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return SN.Vector3.DistanceSquared(a.Num, b.Num) < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return Num.GetHashCode(); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }

        public static float Distance(Vector3 a, Vector3 b) { return SN.Vector3.Distance(a.Num, b.Num); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return From(SN.Vector3.Lerp(a.Num, b.Num, Mathf.Clamp01(t))); }

        // Spherical interpolation of directions, with the length interpolated linearly.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float la = a.Num.Length(), lb = b.Num.Length();
            if (la < 1e-6f || lb < 1e-6f)
                return Lerp(a, b, t);
            SN.Vector3 ua = a.Num / la, ub = b.Num / lb;
            float dot = Math.Clamp(SN.Vector3.Dot(ua, ub), -1f, 1f);
            float angle = MathF.Acos(dot);
            SN.Vector3 dir;
            if (angle < 1e-5f)
                dir = SN.Vector3.Normalize(SN.Vector3.Lerp(ua, ub, t));
            else
                dir = (MathF.Sin((1 - t) * angle) * ua + MathF.Sin(t * angle) * ub) / MathF.Sin(angle);
            return From(dir * (la + (lb - la) * t));
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        private SN.Quaternion Num { get { return new SN.Quaternion(x, y, z, w); } }
        private static Quaternion From(SN.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = MathF.PI / 180f;
            return From(SN.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        public static Quaternion Inverse(Quaternion q) { return From(SN.Quaternion.Inverse(q.Num)); }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(SN.Quaternion.Slerp(a.Num, b.Num, Mathf.Clamp01(t))); }
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return From(SN.Quaternion.Lerp(a.Num, b.Num, Mathf.Clamp01(t))); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Num * b.Num); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(SN.Vector3.Transform(v.Num, q.Num)); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sin(float f) { return MathF.Sin(f); }
        public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }

        /// <summary>
        /// Unity compares colours by the squared distance of the four components against about
        /// 1e-10, but this stub checks each component separately against 1e-5. So four components
        /// each off by 0.9e-5 count as equal here (a squared sum of about 3.2e-10 makes Unity say
        /// unequal).
        /// </summary>
        public static bool operator ==(Color x, Color y) { return Math.Abs(x.r - y.r) < 1e-5f && Math.Abs(x.g - y.g) < 1e-5f && Math.Abs(x.b - y.b) < 1e-5f && Math.Abs(x.a - y.a) < 1e-5f; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && this == c; }
        public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
        public static implicit operator Color32(Color c) { return new Color32(B(c.r), B(c.g), B(c.b), B(c.a)); }
        private static byte B(float f) { return (byte)MathF.Round(Mathf.Clamp01(f) * 255f); }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }
}
