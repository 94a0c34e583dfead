// Stand-in for the Unity engine: the player loop (Awake, OnEnable, Start, Update, coroutines,
// Invoke, LateUpdate, OnDisable, OnDestroy, end-of-frame destruction and scene loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Motor
    {
        internal const BindingFlags Banderas = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> raices = new List<GameObject>();
        internal static readonly List<Object> porDestruir = new List<Object>();
        internal static readonly List<(float cuando, Object objeto)> destruccionesDiferidas = new List<(float, Object)>();
        internal static readonly Dictionary<string, Action> constructores = new Dictionary<string, Action>();
        internal static bool clonando;
        internal static string escenaActiva = "", escenaPorCargar;
        internal static int fotograma;
        internal static readonly List<Exception> excepciones = new List<Exception>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Todos() { return raices.ToList().SelectMany(Arbol); }
        internal static IEnumerable<GameObject> Arbol(GameObject g) { return new[] { g }.Concat(g.transform.hijos.ToList().SelectMany(h => Arbol(h.gameObject))); }
        static IEnumerable<MonoBehaviour> Activos() { return Todos().Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.ToList()).OfType<MonoBehaviour>(); }

        internal static object Mensaje(Component c, string nombre, params object[] argumentos)
        {
            var clave = (c.GetType(), nombre + argumentos.Length);
            if (!metodos.TryGetValue(clave, out var metodo))
            {
                for (Type t = c.GetType(); metodo == null && t != typeof(Component); t = t.BaseType)
                    metodo = t.GetMethods(Banderas | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == nombre && m.GetParameters().Length == argumentos.Length);
                metodos[clave] = metodo;
            }
            if (metodo == null) return null;
            try
            {
                object r = metodo.Invoke(c, argumentos);
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Registrar(ex.InnerException); return null; }
        }

        internal static void Registrar(Exception ex)
        {
            excepciones.Add(ex);
            Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        internal static void Despertar(Component c)
        {
            if (!(c is Behaviour b) || b.despierto) return;
            b.despierto = true;
            Mensaje(b, "Awake");
            if (b.enabled && c.gameObject.activeInHierarchy) Mensaje(b, "OnEnable");
        }

        internal static void CambioDeActividad(GameObject g, bool activo)
        {
            foreach (var c in g.componentes.ToList())
            {
                if (activo && c is Behaviour b && !b.despierto) Despertar(c);
                else if (c is Behaviour b2 && b2.despierto && b2.enabled) Mensaje(b2, activo ? "OnEnable" : "OnDisable");
                if (!activo && c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (var h in g.transform.hijos.ToList()) if (h.gameObject.activo) CambioDeActividad(h.gameObject, activo);
        }

        internal static void Avanzar(Coroutine c)
        {
            c.esperaA = null; c.esperaCorrutina = null; c.despiertaEn = 0;
            while (!c.terminada)
            {
                IEnumerator arriba = c.pila.Peek();
                bool sigue;
                try { sigue = arriba.MoveNext(); }
                catch (Exception ex) { Registrar(ex); sigue = false; c.pila.Clear(); }
                if (!sigue)
                {
                    if (c.pila.Count > 0) c.pila.Pop();
                    if (c.pila.Count == 0) { c.terminada = true; c.dueno.corrutinas.Remove(c); }
                    continue;
                }
                switch (arriba.Current)
                {
                    case WaitForSeconds w: c.despiertaEn = Time.time + w.segundos; return;
                    case Coroutine otra: c.esperaCorrutina = otra; return;
                    case AsyncOperation op: c.esperaA = () => op.isDone; return;
                    case IEnumerator anidada: c.pila.Push(anidada); continue;
                    default: c.despiertaEn = -fotograma - 1; return;
                }
            }
        }

        static bool Lista(Coroutine c)
        {
            if (c.esperaCorrutina != null) return c.esperaCorrutina.terminada;
            if (c.esperaA != null) return c.esperaA();
            if (c.despiertaEn < 0) return fotograma >= -c.despiertaEn;
            return Time.time >= c.despiertaEn;
        }

        // One frame of Unity's player loop.
        internal static void Fotograma()
        {
            fotograma++;
            foreach (var b in Activos().Where(b => b.enabled && b.despierto && !b.iniciado).ToList())
            {
                if (!b.isActiveAndEnabled || b.iniciado) continue;
                b.iniciado = true;
                Mensaje(b, "Start");
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it on a fixed
            // timestep, so a frame may see none or several calls.
            foreach (var b in Activos().ToList()) if (b.iniciado && b.isActiveAndEnabled) Mensaje(b, "FixedUpdate");
            foreach (var g in Todos().Where(g => g.activeInHierarchy).ToList())
                foreach (var cuerpo in g.componentes.OfType<IMovil>().ToList()) cuerpo.Mover(Time.deltaTime);
            foreach (var b in Activos().ToList()) if (b.iniciado && b.isActiveAndEnabled) Mensaje(b, "Update");
            foreach (var b in Activos().ToList())
                foreach (var inv in b.invocaciones.Where(i => i.cuando <= Time.time).ToList())
                {
                    b.invocaciones.Remove(inv);
                    if (inv.cada >= 0) b.invocaciones.Add((inv.metodo, inv.cuando + Math.Max(inv.cada, 0.0001f), inv.cada));
                    Mensaje(b, inv.metodo);
                }
            foreach (var b in Activos().ToList())
                foreach (var c in b.corrutinas.ToList()) if (!c.terminada && Lista(c)) Avanzar(c);
            foreach (var b in Activos().ToList()) if (b.iniciado && b.isActiveAndEnabled) Mensaje(b, "LateUpdate");
            Input.FinDeFotograma();
            Time.Avanzar();
            foreach (var d in destruccionesDiferidas.Where(d => d.cuando <= Time.time).ToList()) { destruccionesDiferidas.Remove(d); porDestruir.Add(d.objeto); }
            FinDeFotograma();
        }

        internal static void FinDeFotograma()
        {
            while (porDestruir.Count > 0)
            {
                var o = porDestruir[0];
                porDestruir.RemoveAt(0);
                DestruirYa(o);
            }
            if (escenaPorCargar != null)
            {
                string nombre = escenaPorCargar;
                escenaPorCargar = null;
                foreach (var g in raices.Where(g => !g.conservar).ToList()) DestruirYa(g);
                destruccionesDiferidas.Clear();
                escenaActiva = nombre;
                // An unknown scene name logs an error only after the old scene's objects are
                // already destroyed, which leaves no scene; in Unity the load fails with an error
                // and the current scene stays.
                Construir(constructores.TryGetValue(nombre, out var constructor) ? constructor : () => Debug.LogError("Scene '" + nombre + "' couldn't be loaded"));
            }
        }

        // Builds a scene as Unity loads one: every object and field first, then Awake and OnEnable.
        internal static void Construir(Action constructor)
        {
            clonando = true;
            try { constructor(); }
            finally { clonando = false; }
            foreach (var g in raices.ToList()) if (g.activeInHierarchy) CambioDeActividad(g, true);
        }

        internal static void DestruirYa(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (var h in g.transform.hijos.ToList()) DestruirYa(h.gameObject);
                foreach (var c in g.componentes.ToList()) DestruirComponente(c, g.activeInHierarchy);
                g.destruido = true;
                raices.Remove(g);
                g.transform.parent?.hijos.Remove(g.transform);
            }
            else if (o is Component c)
            {
                DestruirComponente(c, c.gameObject.activeInHierarchy);
                c.gameObject.componentes.Remove(c);
            }
            else o.destruido = true;
        }

        static void DestruirComponente(Component c, bool activo)
        {
            if (c is Behaviour b && b.despierto)
            {
                if (activo && b.enabled) Mensaje(b, "OnDisable");
                Mensaje(b, "OnDestroy");
            }
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.CancelInvoke(); }
            c.destruido = true;
        }
    }

    // Rigidbody2D, CharacterController and NavMeshAgent move their transform each frame.
    interface IMovil { void Mover(float dt); }
}
