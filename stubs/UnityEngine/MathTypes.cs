// Stand-in for Unity's math value types: Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random.
using System;
using System.Globalization;

namespace UnityEngine;
public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new(0, 0);
    public static Vector2 one => new(1, 1);
    public float sqrMagnitude => x * x + y * y;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator *(float d, Vector2 a) => new(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
    public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public override bool Equals(object o) => o is Vector2 v && (x, y).Equals((v.x, v.y));
    public override int GetHashCode() => HashCode.Combine(x, y);
    public override string ToString() => Mathf.F("(", "F1", x, y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public Vector3(float x, float y) : this(x, y, 0) { }
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public void Normalize() { this = normalized; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    /// <summary>
    /// Any index other than 0 or 1 reads or writes z in this stub, unlike Unity, which throws
    /// IndexOutOfRangeException for an index outside 0 to 2.
    /// </summary>
    public float this[int i] { get => i == 0 ? x : i == 1 ? y : z; set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
    public static Vector3 Min(Vector3 a, Vector3 b) => new(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
    public static Vector3 Max(Vector3 a, Vector3 b) => new(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
    public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) =>
        new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
    { Vector3 d = target - current; float m = d.magnitude; return m <= maxDelta || m == 0f ? target : current + d / m * maxDelta; }
    public override bool Equals(object o) => o is Vector3 v && (x, y, z).Equals((v.x, v.y, v.z));
    public override int GetHashCode() => HashCode.Combine(x, y, z);
    public override string ToString() => Mathf.F("(", "F1", x, y, z);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new(0, 0, 0, 1);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    { Vector3 u = new(q.x, q.y, q.z), t = 2f * Vector3.Cross(u, v); return v + q.w * t + Vector3.Cross(u, t); }
    public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
    public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
    public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        Vector3 n = axis.normalized; double h = angle * Mathf.Deg2Rad * 0.5; float s = (float)Math.Sin(h);
        return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
    }
    // Unity's order: Z first, then X, then Y.
    public static Quaternion Euler(float x, float y, float z) =>
        AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

    public Vector3 eulerAngles
    {
        get
        {
            double X = x, Y = y, Z = z, W = w;
            return FromMatrix(1 - 2 * (Y * Y + Z * Z), 2 * (X * Y - W * Z), 2 * (X * Y + W * Z), 1 - 2 * (X * X + Z * Z),
                              2 * (Y * Z - W * X), 2 * (X * Z - W * Y), 2 * (Y * Z + W * X));
        }
        set { this = Euler(value); }
    }
    // Euler angles (degrees, 0..360) of the matrix R = Ry * Rx * Rz with these elements:
    // z from row 1, then y from R * Rz(-z), so y absorbs any error in z near gimbal lock.
    static Vector3 FromMatrix(double m00, double m01, double m10, double m11, double m12, double m20, double m21)
    {
        double cx = Math.Sqrt(m10 * m10 + m11 * m11), az = cx > 1e-5 ? Math.Atan2(m10, m11) : 0, c = Math.Cos(az), s = Math.Sin(az);
        return new(Wrap(Math.Atan2(-m12, cx)), Wrap(Math.Atan2(s * m21 - c * m20, c * m00 - s * m01)), Wrap(az));
    }
    static float Wrap(double rad)
    {
        double d = rad * (180.0 / Math.PI) % 360.0;
        if (d < 0) d += 360.0;
        return d < 1e-4 || d > 360.0 - 1e-4 ? 0f : (float)d;
    }

    public static Quaternion Inverse(Quaternion q)
    { float n = Dot(q, q); return n == 0f ? identity : new(-q.x / n, -q.y / n, -q.z / n, q.w / n); }
    public static float Angle(Quaternion a, Quaternion b)
    { float d = Math.Min(Math.Abs(Dot(a, b)), 1f); return d > 1f - 1e-6f ? 0f : (float)(Math.Acos(d) * 2.0 * Mathf.Rad2Deg); }

    public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
    public static Quaternion LookRotation(Vector3 forward, Vector3 up)
    {
        Vector3 f = forward.normalized; if (f.sqrMagnitude == 0f) return identity;
        Vector3 r = Vector3.Cross(up, f);
        if (r.sqrMagnitude < 1e-10f) // up along forward: keep the world x axis as right where possible
            r = Vector3.Cross(f.z * f.z < 0.5f ? (f.y > 0 ? Vector3.back : Vector3.forward) : Vector3.up, f);
        r = r.normalized; Vector3 u = Vector3.Cross(f, r); // matrix columns r, u, f
        return Euler(FromMatrix(r.x, u.x, r.y, u.y, f.y, r.z, u.z));
    }

    static Quaternion Norm(Quaternion q)
    { float m = (float)Math.Sqrt(Dot(q, q)); return m < 1e-12f ? identity : new(q.x / m, q.y / m, q.z / m, q.w / m); }
    static Quaternion Mix(Quaternion a, Quaternion b, float wa, float wb) =>
        Norm(new(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w));
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    { t = Mathf.Clamp01(t); return Mix(a, b, 1f - t, Dot(a, b) < 0f ? -t : t); }
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t); double d = Dot(a, b), sg = d < 0 ? -1 : 1; d = Math.Abs(d);
        if (d > 0.9995) return Lerp(a, b, t);
        double th = Math.Acos(d), sn = Math.Sin(th);
        return Mix(a, b, (float)(Math.Sin((1 - t) * th) / sn), (float)(sg * Math.Sin(t * th) / sn));
    }

    public override bool Equals(object o) => o is Quaternion q && (x, y, z, w).Equals((q.x, q.y, q.z, q.w));
    public override int GetHashCode() => HashCode.Combine(x, y, z, w);
    public override string ToString() => Mathf.F("(", "F1", x, y, z, w);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public Color(float r, float g, float b) : this(r, g, b, 1f) { }
    public static Color white => new(1, 1, 1);
    public static Color black => new(0, 0, 0);
    public static Color red => new(1, 0, 0);
    public static Color green => new(0, 1, 0);
    public static Color blue => new(0, 0, 1);
    public static Color grey => new(0.5f, 0.5f, 0.5f);
    public static Color gray => grey;
    public static Color yellow => new(1f, 0.921568632f, 0.0156862754f);
    public static Color clear => new(0, 0, 0, 0);
    public static Color operator *(Color p, Color q) => new(p.r * q.r, p.g * q.g, p.b * q.b, p.a * q.a);
    public static Color operator *(Color p, float d) => new(p.r * d, p.g * d, p.b * d, p.a * d);
    public static Color operator *(float d, Color p) => p * d;
    public static bool operator ==(Color p, Color q) =>
        new Vector3(p.r - q.r, p.g - q.g, p.b - q.b).sqrMagnitude + (p.a - q.a) * (p.a - q.a) < 9.99999944E-11f;
    public static bool operator !=(Color p, Color q) => !(p == q);
    public override bool Equals(object o) => o is Color c && (r, g, b, a).Equals((c.r, c.g, c.b, c.a));
    public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    public override string ToString() => Mathf.F("RGBA(", "F3", r, g, b, a);
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public float xMin { get => x; set { float m = xMax; x = value; width = m - x; } }
    public float yMin { get => y; set { float m = yMax; y = value; height = m - y; } }
    public float xMax { get => x + width; set => width = value - x; }
    public float yMax { get => y + height; set => height = value - y; }
    public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
    public bool Contains(Vector3 p) => Contains(new Vector2(p.x, p.y));
    public override string ToString() => string.Format(CultureInfo.InvariantCulture,
        "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
}

public static class Mathf
{
    public const float PI = (float)Math.PI;
    public const float Infinity = float.PositiveInfinity;
    public const float Epsilon = float.Epsilon;
    public const float Deg2Rad = PI / 180f;
    public const float Rad2Deg = 180f / PI;
    internal static string F(string open, string f, params float[] v) =>
        open + string.Join(", ", Array.ConvertAll(v, e => e.ToString(f, CultureInfo.InvariantCulture))) + ")";

    public static float Abs(float f) => Math.Abs(f);
    public static int Abs(int v) => Math.Abs(v);
    public static float Min(float a, float b) => a < b ? a : b;
    public static int Min(int a, int b) => a < b ? a : b;
    public static float Max(float a, float b) => a > b ? a : b;
    public static int Max(int a, int b) => a > b ? a : b;
    public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
    public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
    public static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float Sqrt(float f) => (float)Math.Sqrt(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    public static float Floor(float f) => (float)Math.Floor(f);
    public static float Round(float f) => (float)Math.Round(f);
    public static int FloorToInt(float f) => (int)Math.Floor(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
    public static float Sign(float f) => f >= 0f ? 1f : -1f;
    public static bool Approximately(float a, float b) =>
        Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8f);
    public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0f, length);
    public static float PingPong(float t, float length) { t = Repeat(t, length * 2f); return length - Abs(t - length); }
    public static float MoveTowards(float current, float target, float maxDelta) =>
        Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta;

    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) =>
        SmoothDamp(current, target, ref currentVelocity, smoothTime, Infinity, Time.deltaTime);
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed) =>
        SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, Time.deltaTime);
    // Critically damped spring (Game Programming Gems 4, ch. 1.10).
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
    {
        smoothTime = Max(0.0001f, smoothTime);
        float omega = 2f / smoothTime, k = omega * deltaTime;
        float exp = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
        float goal = target, maxChange = maxSpeed * smoothTime;
        float change = Clamp(current - target, -maxChange, maxChange);
        target = current - change;
        float temp = (currentVelocity + omega * change) * deltaTime;
        currentVelocity = (currentVelocity - omega * temp) * exp;
        float output = target + (change + temp) * exp;
        if (goal - current > 0f == output > goal) { output = goal; currentVelocity = 0f; } // no overshoot
        return output;
    }
}

public static class Random
{
    static System.Random rng = new System.Random();
    /// <summary>
    /// Seeds a System.Random, so a given seed yields a different sequence from the one the same
    /// seed yields in Unity.
    /// </summary>
    public static void InitState(int seed) { rng = new System.Random(seed); }
    public static float value => (float)(rng.Next(int.MaxValue) / (double)(int.MaxValue - 1));
    public static float Range(float min, float max) => min + (max - min) * value;
    // max is left out, unless min == max
    public static int Range(int min, int max) =>
        min == max ? min : min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
    public static Vector3 insideUnitSphere
    {
        get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; }
    }
}
