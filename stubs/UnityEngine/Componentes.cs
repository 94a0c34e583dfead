// Stand-in for the Unity engine: time, input, log, settings (PlayerPrefs) and the plain
// components (sprites, colliders, bodies, animators, audio) that remember what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal const float paso = 0.02f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        /// <summary>
        /// Each frame lasts a fixed 0.02 s times timeScale, whereas Unity's deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return paso * timeScale; } }
        internal static void Avanzar() { time += deltaTime; }
        internal static void Reiniciar() { time = 0; timeScale = 1f; }
    }

    public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pulsadas = new HashSet<KeyCode>(), bajadas = new HashSet<KeyCode>(), soltadas = new HashSet<KeyCode>();
        /// <summary>
        /// GetKey is private here, whereas Unity's Input.GetKey is public.
        /// </summary>
        static bool GetKey(KeyCode k) { return pulsadas.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return bajadas.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return soltadas.Contains(k); }
        public static bool GetKeyDown(string k) { return Enum.TryParse(k, true, out KeyCode c) && GetKeyDown(c); }
        /// <summary>
        /// Only "Jump" is known, read as Space; any other button gives false.
        /// </summary>
        public static bool GetButtonDown(string boton) { return boton == "Jump" && GetKeyDown(KeyCode.Space); }
        public static float GetAxisRaw(string eje)
        {
            if (eje == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
            return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
        }
        /// <summary>
        /// There is no smoothing: GetAxis equals GetAxisRaw and jumps straight between -1, 0 and 1,
        /// unlike Unity's GetAxis.
        /// </summary>
        public static float GetAxis(string eje) { return GetAxisRaw(eje); }
        internal static void FinDeFotograma() { bajadas.Clear(); soltadas.Clear(); }
    }

    public static class Debug
    {
        public static bool mostrar = true;
        public static void Log(object m) { if (mostrar) Console.WriteLine("[log] " + m); }
        public static void LogWarning(object m) { if (mostrar) Console.WriteLine("[aviso] " + m); }
        public static void LogError(object m) { if (mostrar) Console.WriteLine("[error] " + m); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string ruta = Environment.GetEnvironmentVariable("DATOS_JUEGO");
                if (string.IsNullOrEmpty(ruta)) ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tablas-de-multiplicar");
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }
        /// <summary>
        /// The network always reports reachable via local area, whatever the real connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void OpenURL(string url) { Console.WriteLine("[abrir enlace] " + url); }
        /// <summary>
        /// Only prints a line; the process keeps running, whereas Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Console.WriteLine("[salir de la aplicación]"); }
    }

    // Kept in a file under Application.persistentDataPath, so that progress survives a restart.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> datos;
        static string ruta;
        static Dictionary<string, string> Datos()
        {
            string r = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (datos == null || ruta != r)
            {
                ruta = r;
                datos = File.Exists(r) ? File.ReadAllLines(r).Select(l => l.Split('\t')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1])) : new Dictionary<string, string>();
            }
            return datos;
        }
        static void Poner(string clave, string valor) { Datos()[clave] = valor; Guardar(); }
        static void Guardar() { File.WriteAllLines(ruta, Datos().Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value))); }
        public static bool HasKey(string clave) { return Datos().ContainsKey(clave); }
        public static void DeleteKey(string clave) { if (Datos().Remove(clave)) Guardar(); }
        public static void SetString(string clave, string valor) { Poner(clave, "s" + valor); }
        public static void SetInt(string clave, int valor) { Poner(clave, "i" + valor); }
        public static void SetFloat(string clave, float valor) { Poner(clave, "f" + valor.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        static string Leer(string clave, char tipo) { return Datos().TryGetValue(clave, out var v) && v[0] == tipo ? v.Substring(1) : null; }
        public static string GetString(string clave, string defecto = "") { return Leer(clave, 's') ?? defecto; }
        public static int GetInt(string clave, int defecto = 0) { string v = Leer(clave, 'i'); return v == null ? defecto : int.Parse(v); }
        public static float GetFloat(string clave, float defecto = 0f) { string v = Leer(clave, 'f'); return v == null ? defecto : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }

    public class Sprite : Object { }
    public class Material : Object { public Color color = Color.white; }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    // Unity's JSON of public fields, through Newtonsoft.Json.
    public static class JsonUtility
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings soloCampos = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new SoloCampos() };
        public static string ToJson(object o, bool bonito = false) { return Newtonsoft.Json.JsonConvert.SerializeObject(o, bonito ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, soloCampos); }
        public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, soloCampos); }
        // fields only, as Unity serializes (a Vector2's x and y, not its properties)
        class SoloCampos : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override List<System.Reflection.MemberInfo> GetSerializableMembers(Type t)
            {
                return t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), true)).Cast<System.Reflection.MemberInfo>().ToList();
            }
        }
    }

    public static class Resources
    {
        // the blank placeholder of the asset, named after the path's file name (none at a folder's path, as in Unity)
        public static T Load<T>(string ruta) where T : Object
        {
            string nombre = ruta.Substring(ruta.LastIndexOf('/') + 1);
            if (nombre == "") return null;
            var o = (T)Activator.CreateInstance(typeof(T), true);
            o.name = nombre;
            return o;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }
    public class LineRenderer : Renderer { public void SetPosition(int i, Vector3 p) { } }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f, aspect = 16f / 9f;
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }
        /// <summary>
        /// Takes any Camera, whereas Unity's Camera.main is the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class Collider : Component { public bool enabled = true, isTrigger; }
    public class BoxCollider : Collider { }

    // No physics: the body only moves its transform by its velocity each frame.
    public class Rigidbody2D : Component, IMovil
    {
        public Vector2 linearVelocity;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void MovePosition(Vector2 p) { transform.position = p; }
        public void Mover(float dt) { transform.position += (Vector3)(linearVelocity * dt); }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Always grounded, and Move ignores collisions, unlike Unity's CharacterController.
        /// </summary>
        public bool isGrounded = true;
        public void Move(Vector3 d) { transform.position += d; }
    }

    public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }
    public static class Physics2D
    {
        // Without physics, a circle overlaps the colliders whose object stands within its radius.
        public static Collider2D OverlapCircle(Vector2 punto, float radio, int capas)
        {
            // Only the distance to the object's position counts, not the collider's size or shape
            // as in Unity.
            return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => ((1 << c.gameObject.layer) & capas) != 0 && Vector2.Distance(c.transform.position, punto) <= radio);
        }
    }

    // Animators and animations remember what was asked.
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public void SetBool(string n, bool v) { parametros[n] = v; }
        public void SetFloat(string n, float v) { parametros[n] = v; }
        public void SetInteger(string n, int v) { parametros[n] = v; }
        public void Play(string estado) { parametros["estado"] = estado; }
    }
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying;
        public void CrossFade(string n) { isPlaying = true; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Console.WriteLine("[sonido] " + name + (clip != null ? " (" + clip.name + ")" : "")); }
        public void PlayOneShot(AudioClip c) { Console.WriteLine("[sonido] " + name + " (" + c?.name + ")"); }
        public void Stop() { if (isPlaying) Console.WriteLine("[sonido detenido] " + name); isPlaying = false; }
    }
}
