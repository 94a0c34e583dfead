// The scenes that Unity would load from its scene files, built in code from the real classes:
// each builder creates the objects, names and tags that the scripts look up, and wires the
// fields that a scene sets in the inspector.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Ejemplo
{
    public static partial class Escenas
    {
        // One builder per scene name, in its own file by the jobs it serves.
        public static void Registrar()
        {
            // Partial void methods that have no body anywhere are dropped by the compiler together
            // with their calls, so each builder call here compiles whether or not a file
            // implements it.
            RegistrarMenus();
            RegistrarTablas();
            RegistrarRealidadAumentada();
            RegistrarMiniJuegos();
            RegistrarRitmo();
            RegistrarConstructor();
        }
        static partial void RegistrarMenus();
        static partial void RegistrarTablas();
        static partial void RegistrarRealidadAumentada();
        static partial void RegistrarMiniJuegos();
        static partial void RegistrarRitmo();
        static partial void RegistrarConstructor();
        // The enemies and hazards of a level scene, added by the table builders once the level's
        // own objects (player, nivelControlador, uiControlador) stand.
        static partial void PonerEnemigos(string escena);

        // The constructor's "place": a palette piece copied under LevelManager.
        public static string Colocar(string pieza, string posicion)
        {
            var manager = LevelManager.instance;
            // First throws InvalidOperationException when no prefab in the palette has exactly
            // this name.
            GameObject prefab = manager.prefabs.First(g => g.name == pieza);
            // The position is "x y" split on single spaces and read with the invariant culture, so
            // "2.5 -1" places the copy at (2.5, -1, 0) on any machine. Fewer than two values
            // throws; extra values are ignored.
            float[] xy = posicion.Split(' ').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            GameObject copia = UnityEngine.Object.Instantiate(prefab, new Vector3(xy[0], xy[1], 0), Quaternion.identity, manager.transform);
            // Instantiate appends "(Clone)" to the name, so the prefab's name is restored and
            // lookups by the palette name find the copy.
            copia.name = prefab.name;
            return "colocado " + pieza;
        }

        /// <summary>
        /// The tag must exist in the project's tag list, or setting it throws. The parent is
        /// optional.
        /// </summary>
        public static GameObject Objeto(string nombre, GameObject padre = null, string tag = "Untagged")
        {
            var g = new GameObject(nombre) { tag = tag };
            // worldPositionStays false keeps the new object at the parent's local origin rather
            // than at world zero.
            if (padre != null) g.transform.SetParent(padre.transform, false);
            return g;
        }

        // Adds a script and fills each engine-typed field the scene left unset with a new object
        // named after the field (strings, arrays and lists empty, as Unity serializes them).
        public static T Poner<T>(GameObject g) where T : Component
        {
            T c = g.GetComponent<T>();
            if (c == null) c = g.AddComponent<T>();
            Rellenar(c);
            return c;
        }

        /// <summary>
        /// Walks from the script's own type up to, but not into, MonoBehaviour and Component, so
        /// engine base fields are never touched. DeclaredOnly visits each field once, at the level
        /// that declares it.
        /// </summary>
        public static void Rellenar(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only serialized fields (public or [SerializeField]) are filled. Readonly
                    // fields are skipped. A field that already holds a value keeps it, and value
                    // types are never null, so numbers and bools stay as they are.
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.GetValue(c) != null) continue;
                    object v = Crear(f.FieldType, f.Name, c.gameObject);
                    if (v != null) f.SetValue(c, v);
                }
        }

        static object Crear(Type tipo, string nombre, GameObject padre)
        {
            if (tipo == typeof(string)) return "";
            if (tipo.IsArray) return Array.CreateInstance(tipo.GetElementType(), 0);
            // Generic lists such as List<T> start empty. A non-generic IList falls through.
            if (typeof(IList).IsAssignableFrom(tipo) && tipo.IsGenericType) return Activator.CreateInstance(tipo);
            // Types outside the engine namespaces, the project's own scripts included, stay null.
            if (!Engine(tipo)) return null;
            if (tipo == typeof(GameObject)) return Objeto(nombre, padre);
            if (typeof(Component).IsAssignableFrom(tipo))
            {
                GameObject g = Objeto(nombre, padre);
                // A Button gets a child holding a TextMeshProUGUI, like the default button object.
                if (tipo == typeof(UnityEngine.UI.Button)) Objeto("Text (TMP)", g).AddComponent<TMPro.TextMeshProUGUI>();
                // Transform cannot be added because every GameObject already has one, so the new
                // object's own transform is used.
                return tipo == typeof(Transform) ? g.transform : g.AddComponent(tipo);
            }
            if (typeof(UnityEngine.Object).IsAssignableFrom(tipo))
            {
                // nonPublic true also allows a parameterless constructor that is not public. A
                // type without any parameterless constructor throws MissingMethodException.
                var o = (UnityEngine.Object)Activator.CreateInstance(tipo, true);
                o.name = nombre;
                return o;
            }
            return null;
        }

        /// <summary>
        /// StartsWith also matches sub-namespaces such as UnityEngine.UI and UnityEngine.AI.
        /// </summary>
        static bool Engine(Type t) { return t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace == "TMPro"); }
    }
}
