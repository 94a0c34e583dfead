// Stand-in for the Unity engine: Transform and the vector, rotation and colour values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        Transform padre;
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return padre; } set { SetParent(value); } }
        public void SetParent(Transform nuevo) { SetParent(nuevo, true); }
        public void SetParent(Transform nuevo, bool mantenerMundo)
        {
            Vector3 p = position; Quaternion r = rotation;
            bool antes = gameObject.activeInHierarchy;
            if (padre != null) padre.hijos.Remove(this); else Motor.raices.Remove(gameObject);
            padre = nuevo;
            if (padre != null) padre.hijos.Add(this); else if (!gameObject.esPrefab) Motor.raices.Add(gameObject);
            if (mantenerMundo) { position = p; rotation = r; }
            if (!Motor.clonando && antes != gameObject.activeInHierarchy) Motor.CambioDeActividad(gameObject, !antes);
        }
        public Transform root { get { return padre == null ? this : padre.root; } }
        public int childCount { get { return hijos.Count; } }
        public Transform GetChild(int i) { return hijos[i]; }
        public Transform Find(string nombre)
        {
            Transform t = this;
            foreach (var parte in nombre.Split('/')) { t = t?.hijos.FirstOrDefault(h => h.name == parte); }
            return t;
        }
        public IEnumerator GetEnumerator() { return hijos.ToList().GetEnumerator(); }

        Vector3 escalaMundo { get { return padre == null ? localScale : Vector3.Scale(padre.escalaMundo, localScale); } }
        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(padre.escalaMundo, localPosition); }
            set
            {
                if (padre == null) { localPosition = value; return; }
                Vector3 e = padre.escalaMundo, d = Quaternion.Inverse(padre.rotation) * (value - padre.position);
                localPosition = new Vector3(e.x == 0 ? 0 : d.x / e.x, e.y == 0 ? 0 : d.y / e.y, e.z == 0 ? 0 : d.z / e.z);
            }
        }
        public Quaternion rotation
        {
            get { return padre == null ? localRotation : padre.rotation * localRotation; }
            set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public void Translate(Vector3 d) { position += rotation * d; }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// These are plain fields in this stub: setting one moves nothing and changes no other,
        /// unlike Unity, where they are tied to one another and to the position.
        /// </summary>
        public Vector2 anchoredPosition, sizeDelta, offsetMin, offsetMax, anchorMin, anchorMax;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector2 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public void Normalize() { this = normalized; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 MoveTowards(Vector3 a, Vector3 b, float max)
        {
            Vector3 d = b - a; float m = d.magnitude;
            return m <= max || m == 0 ? b : a + d / m * max;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 operator *(float f, Vector3 a) { return a * f; }
        public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(float ex, float ey, float ez)
        {
            // Unity's order: Z, then X, then Y.
            return AngleAxis(ey, Vector3.up) * AngleAxis(ex, Vector3.right) * AngleAxis(ez, Vector3.forward);
        }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
        static Quaternion AngleAxis(float grados, Vector3 eje)
        {
            eje = eje.normalized;
            double m = grados * Math.PI / 360.0; float s = (float)Math.Sin(m);
            return new Quaternion(eje.x * s, eje.y * s, eje.z * s, (float)Math.Cos(m));
        }
        public Vector3 eulerAngles
        {
            get
            {
                double sx = 2 * (w * x - y * z);
                double ex = Math.Abs(sx) >= 1 ? Math.PI / 2 * Math.Sign(sx) : Math.Asin(sx);
                double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Grados(ex), Grados(ey), Grados(ez));
            }
        }
        static float Grados(double r) { float g = (float)(r * 180 / Math.PI) % 360; return g < 0 ? g + 360 : g; }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        public static Quaternion LookRotation(Vector3 adelante)
        {
            if (adelante.magnitude < 1e-5f) return identity;
            adelante = adelante.normalized;
            float yaw = (float)(Math.Atan2(adelante.x, adelante.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Asin(Mathf.Clamp(adelante.y, -1, 1)) * 180 / Math.PI);
            return Euler(pitch, yaw, 0);
        }
        /// <summary>
        /// Interpolates linearly and then normalizes, unlike Unity's spherical interpolation, so
        /// the in-between rotations do not turn at a steady angular speed.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
            var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
        /// <summary>
        /// Prints the Euler angles, unlike Unity, which prints the four components.
        /// </summary>
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float MoveTowards(float a, float b, float max) { return Math.Abs(b - a) <= max ? b : a + Math.Sign(b - a) * max; }
        /// <summary>
        /// For a negative t, % keeps the sign, so the result can go below 0. Unity first wraps t
        /// into the range from 0 to twice largo. With t -1 and largo 2, this stub gives -1 where
        /// Unity gives 1.
        /// </summary>
        public static float PingPong(float t, float largo) { float m = t % (2 * largo); return largo - Math.Abs(m - largo); }
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();
        public static int Range(int min, int max) { return max == min ? min : max < min ? azar.Next(max + 1, min + 1) : azar.Next(min, max); } // min > max: (max, min], as Unity
        public static float Range(float min, float max) { return min + (float)azar.NextDouble() * (max - min); }
    }
}
