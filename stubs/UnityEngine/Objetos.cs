// Stand-in for the Unity engine (UnityEngine): the object model and player loop that the
// game's scripts call. No renderer, no physics: see ../../../shared/DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        internal bool destruido;
        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }
        public static bool operator ==(Object a, Object b)
        {
            bool nulaA = ReferenceEquals(a, null) || a.destruido, nulaB = ReferenceEquals(b, null) || b.destruido;
            return nulaA || nulaB ? nulaA && nulaB : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : (o == null && this == null); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives only the name, while Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clonador.Clonar(original, null); }
        public static T Instantiate<T>(T original, Transform padre) where T : Object { return (T)Clonador.Clonar(original, padre); }
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion) where T : Object { return Instantiate(original, posicion, rotacion, null); }
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion, Transform padre) where T : Object
        {
            T copia = (T)Clonador.Clonar(original, padre, (GameObject g) => { g.transform.position = posicion; g.transform.rotation = rotacion; });
            return copia;
        }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t)
        {
            if (!o) return;
            if (t <= 0f) Motor.porDestruir.Add(o);
            else Motor.destruccionesDiferidas.Add((Time.time + t, o));
        }
        /// <summary>
        /// The flag is ignored and any object is destroyed; Unity refuses to destroy assets unless
        /// the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object o, bool recursos = false) { Motor.DestruirYa(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.conservar = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Motor.Todos().Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, conservar, esPrefab;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string nombre)
        {
            name = nombre;
            Motor.raices.Add(this);
            componentes.Add(new Transform { gameObject = this });
        }
        internal GameObject(string nombre, Transform transformPropio) { name = nombre; componentes.Add(transformPropio); transformPropio.gameObject = this; }

        public Transform transform { get { return (Transform)componentes[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activo; } }
        public bool activeInHierarchy { get { return activo && !destruido && (transform.parent == null ? !esPrefab : transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Compares the strings only; Unity reports an error for a tag that is not defined in the
        /// project.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activo == value) return;
            bool antes = activeInHierarchy;
            activo = value;
            if (antes != activeInHierarchy) Motor.CambioDeActividad(this, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type tipo)
        {
            var c = (Component)Activator.CreateInstance(tipo, true);
            c.gameObject = this;
            componentes.Add(c);
            if (activeInHierarchy && !Motor.clonando) Motor.Despertar(c);
            return c;
        }
        public T GetComponent<T>() { return componentes.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type tipo) { return componentes.FirstOrDefault(tipo.IsInstanceOfType); }
        public T[] GetComponents<T>() { return componentes.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool inactivos = false) { return GetComponentsInChildren<T>(inactivos).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool inactivos = false)
        {
            if (!inactivos && !activeInHierarchy) return new T[0];
            return GetComponents<T>().Concat(transform.hijos.SelectMany(h => h.gameObject.GetComponentsInChildren<T>(inactivos))).ToArray();
        }

        public static GameObject Find(string nombre)
        {
            // Matches the whole name of any active object; Unity also accepts a path with '/'
            // separators through the hierarchy.
            return Motor.Todos().FirstOrDefault(g => g.name == nombre && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string t) { return FindGameObjectsWithTag(t).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string t) { return Motor.Todos().Where(g => g.tag == t && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type tipo) { return gameObject.GetComponent(tipo); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool inactivos = false) { return gameObject.GetComponentInChildren<T>(inactivos); }
        public T[] GetComponentsInChildren<T>(bool inactivos = false) { return gameObject.GetComponentsInChildren<T>(inactivos); }
    }

    public class Behaviour : Component
    {
        bool habilitado = true;
        public bool enabled
        {
            get { return habilitado; }
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (gameObject != null && gameObject.activeInHierarchy && despierto) Motor.Mensaje(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool despierto, iniciado;
        internal bool isActiveAndEnabled { get { return habilitado && gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> terminado = () => true;
        public bool isDone { get { return terminado(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
        internal MonoBehaviour dueno;
        internal float despiertaEn;
        internal bool terminada;
        internal Func<bool> esperaA;
        internal Coroutine esperaCorrutina;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> corrutinas = new List<Coroutine>();
        public Coroutine StartCoroutine(IEnumerator rutina)
        {
            var c = new Coroutine { dueno = this };
            c.pila.Push(rutina);
            corrutinas.Add(c);
            Motor.Avanzar(c);
            return c;
        }
        public Coroutine StartCoroutine(string metodo) { return StartCoroutine((IEnumerator)GetType().GetMethod(metodo, Motor.Banderas).Invoke(this, null)); }
        public void StopCoroutine(Coroutine c) { if (c != null) { c.terminada = true; corrutinas.Remove(c); } }
        public void StopCoroutine(IEnumerator rutina) { foreach (var c in corrutinas.Where(c => c.pila.Contains(rutina)).ToList()) StopCoroutine(c); }
        /// <summary>
        /// Stops every coroutine of this behaviour, whereas Unity stops only those started with
        /// that method name.
        /// </summary>
        public void StopCoroutine(string metodo) { StopAllCoroutines(); }
        public void StopAllCoroutines() { foreach (var c in corrutinas.ToList()) StopCoroutine(c); }

        internal readonly List<(string metodo, float cuando, float cada)> invocaciones = new List<(string, float, float)>();
        public void Invoke(string metodo, float t) { invocaciones.Add((metodo, Time.time + t, -1f)); }
        public void InvokeRepeating(string metodo, float t, float cada) { invocaciones.Add((metodo, Time.time + t, cada)); }
        public void CancelInvoke() { invocaciones.Clear(); }
        public void CancelInvoke(string metodo) { invocaciones.RemoveAll(i => i.metodo == metodo); }
    }

    // Unity's "Instantiate": copies the object, its components' fields and its children, and
    // points references inside the copied hierarchy at the copies.
    static class Clonador
    {
        internal static Object Clonar(Object original, Transform padre, Action<GameObject> colocar = null)
        {
            GameObject raiz = original as GameObject ?? ((Component)original).gameObject;
            var mapa = new Dictionary<Object, Object>();
            bool antes = Motor.clonando;
            Motor.clonando = true;
            GameObject copia = Copiar(raiz, padre, mapa);
            Motor.clonando = antes;
            foreach (var par in mapa) if (par.Key is Component c && !(c is Transform)) CopiarCampos(c, (Component)par.Value, mapa);
            copia.name = raiz.name + "(Clone)";
            colocar?.Invoke(copia);
            if (!antes && copia.activeInHierarchy) Motor.CambioDeActividad(copia, true);
            return mapa[original];
        }

        static GameObject Copiar(GameObject g, Transform padre, Dictionary<Object, Object> mapa)
        {
            var copia = new GameObject(g.name) { tag = g.tag, layer = g.layer, activo = g.activo };
            mapa[g] = copia;
            mapa[g.transform] = copia.transform;
            copia.transform.localPosition = g.transform.localPosition;
            copia.transform.localRotation = g.transform.localRotation;
            copia.transform.localScale = g.transform.localScale;
            if (padre != null) copia.transform.SetParent(padre, false);
            foreach (var c in g.componentes.Skip(1)) mapa[c] = copia.AddComponent(c.GetType());
            foreach (var h in g.transform.hijos.ToList()) Copiar(h.gameObject, copia.transform, mapa);
            return copia;
        }

        static void CopiarCampos(Component de, Component a, Dictionary<Object, Object> mapa)
        {
            for (Type t = de.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var campo in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // All remaining instance fields are copied, private and non-serialized ones
                    // included, while Unity's Instantiate copies only serialized fields and leaves
                    // the rest at their defaults.
                    if (campo.Name.Contains("<gameObject>") || campo.FieldType == typeof(List<Coroutine>) || campo.Name == "invocaciones" || campo.Name == "despierto" || campo.Name == "iniciado") continue;
                    campo.SetValue(a, Remapear(campo.GetValue(de), mapa));
                }
        }

        static object Remapear(object valor, Dictionary<Object, Object> mapa)
        {
            // a copy's events are its own: listeners added at run time are not copied (Unity copies only those set in the editor)
            if (valor is Events.UnityEvent) return Activator.CreateInstance(valor.GetType());
            if (valor is Object o && mapa.TryGetValue(o, out var copia)) return copia;
            if (valor is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
            {
                var nuevo = (Array)arr.Clone();
                for (int i = 0; i < nuevo.Length; i++) nuevo.SetValue(Remapear(nuevo.GetValue(i), mapa), i);
                return nuevo;
            }
            return valor;
        }
    }
}
