// Stand-in for the Unity engine: the host's own calls, apart from Unity's types. What the
// editor and the device do in Unity (load a scene, step frames, deliver a contact, hold a key,
// speak into the microphone) the example and the tests do here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Anfitrion
    {
        public static float paso { get { return Time.paso; } }
        public static IReadOnlyList<Exception> excepciones { get { return Motor.excepciones; } }

        public static void RegistrarEscena(string nombre, Action constructor) { Motor.constructores[nombre] = constructor; }

        // Loads a scene now, as at the end of a frame.
        public static void Cargar(string nombre) { SceneManagement.SceneManager.LoadScene(nombre); Motor.FinDeFotograma(); }

        public static void Fotograma() { Motor.Fotograma(); }
        public static void Esperar(float segundos)
        {
            for (float t = 0; t < segundos - 1e-4f; t += Time.paso) Motor.Fotograma();
        }

        // A prefab: an object kept out of the scene, to be copied with Instantiate.
        public static GameObject Prefab(string nombre)
        {
            var g = new GameObject(nombre);
            Motor.raices.Remove(g);
            g.esPrefab = true;
            return g;
        }

        // Builds objects as a scene load does: fields first, then Awake and OnEnable.
        public static void Construir(Action constructor) { Motor.Construir(constructor); }

        // Two objects touch (or stop touching): OnTriggerEnter/Exit (2D unless a 3D collider is
        // there) to both objects' scripts, the only contacts the scripts answer.
        public static void Tocar(GameObject a, GameObject b, bool salir = false)
        {
            if (a.GetComponent<Collider>() != null || b.GetComponent<Collider>() != null)
            {
                Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>(), cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
                string m = salir ? "OnTriggerExit" : "OnTriggerEnter";
                Enviar(a, m, cb); Enviar(b, m, ca);
                return;
            }
            Collider2D da = a.GetComponent<Collider2D>() ?? a.AddComponent<BoxCollider2D>(), db = b.GetComponent<Collider2D>() ?? b.AddComponent<BoxCollider2D>();
            string m2 = salir ? "OnTriggerExit2D" : "OnTriggerEnter2D";
            Enviar(a, m2, db); Enviar(b, m2, da);
        }
        static void Enviar(GameObject g, string metodo, object otro)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.componentes.OfType<MonoBehaviour>().ToList()) Motor.Mensaje(c, metodo, otro);
        }

        public static void Tecla(KeyCode tecla, bool abajo)
        {
            if (abajo && Input.pulsadas.Add(tecla)) Input.bajadas.Add(tecla);
            if (!abajo && Input.pulsadas.Remove(tecla)) Input.soltadas.Add(tecla);
        }

        public static void Decir(string texto) { Microsoft.CognitiveServices.Speech.SpeechRecognizer.Oir(texto); }

        // Calls a script's method as a UI event would (a button's onClick), logging what it throws.
        public static object Llamar(Component c, string metodo, params object[] argumentos) { return Motor.Mensaje(c, metodo, argumentos); }

        // A finger presses a UI button, as Unity's Button does: its onClick (listeners added in code included)
        // if it is active and interactable; what a listener throws is logged, as the event system does.
        public static void Pulsar(UI.Button boton)
        {
            if (!boton.isActiveAndEnabled || !boton.interactable) return;
            try { boton.onClick.Invoke(); }
            catch (Exception ex) { Motor.Registrar(ex); }
        }

        // Everything gone, as when the game is started anew (the tests' start).
        public static void Reiniciar()
        {
            foreach (var g in Motor.raices.ToList()) Motor.DestruirYa(g);
            Motor.porDestruir.Clear();
            Motor.destruccionesDiferidas.Clear();
            Motor.excepciones.Clear();
            Motor.escenaPorCargar = null;
            Motor.escenaActiva = "";
            Input.pulsadas.Clear(); Input.FinDeFotograma();
            Time.Reiniciar();
        }

        public static IEnumerable<GameObject> Objetos() { return Motor.Todos(); }
    }
}
