// The host's commands: what a player's finger, keyboard and voice do to the running scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Ejemplo
{
    public static class Comandos
    {
        public const string Ayuda = "pulsar <objeto> <metodo> [arg] | pulsar <objeto o texto> | escribir <objeto> <texto> | elegir <objeto> <valor> | tocar <objeto> [otro] | " +
            "tecla <tecla> <segundos> | decir <texto> | colocar <pieza> <x> <y> | esperar <segundos> | ver | salir";

        // Runs one command line and answers what it did.
        public static string Ejecutar(string linea)
        {
            // The split keeps at most three fields: the command word, the second word, and the
            // rest of the line with its spaces. For example, "escribir campo hola mundo" gives
            // p[2] = "hola mundo".
            string[] p = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            // A blank or all-space line answers with an empty string and runs no frame.
            if (p.Length == 0) return "";
            // resto is everything after the command word, trimmed. pulsar uses it as a button name
            // or label that may hold spaces, and decir uses it as the spoken text.
            string resto = p.Length > 1 ? linea.Trim().Substring(p[0].Length).Trim() : "";
            string respuesta;
            // Cases that set respuesta fall through to the frame step below. ver, ayuda and
            // unknown words return at once, with no frame.
            switch (p[0])
            {
                case "pulsar":
                    var boton = Boton(resto);
                    // A button whose name or label equals resto wins. Only when none is found and
                    // there are three fields does the line read as object, method and optional
                    // argument: "pulsar Puerta Abrir 3" with no such button calls
                    // Pulsar(Objeto("Puerta"), "Abrir", "3"). Any words after the method stay one
                    // argument string. Otherwise PulsarBoton throws for the missing button.
                    respuesta = p.Length > 2 && boton == null ? Pulsar(Objeto(p[1]), p[2].Split(' ')[0], p[2].Contains(' ') ? p[2].Substring(p[2].IndexOf(' ') + 1) : null) : PulsarBoton(boton, resto); break;
                // With no text after the object name, the field's text is set to empty.
                case "escribir": Objeto(p[1]).GetComponent<TMP_InputField>().text = p.Length > 2 ? p[2] : ""; respuesta = "escrito"; break;
                case "elegir":
                    GameObject elegido = Objeto(p[1]);
                    var slider = elegido.GetComponent<UnityEngine.UI.Slider>();
                    // A Slider takes a float parsed with the invariant culture. Otherwise the
                    // value is read as a Dropdown option index, so "elegir dropdownPerfil 2" picks
                    // the third option.
                    if (slider != null) slider.value = Numero(p[2]); else elegido.GetComponent<TMP_Dropdown>().value = int.Parse(p[2]);
                    respuesta = "elegido"; break;
                case "tocar":
                    // With no second object, the player found by Jugador is the one that touches.
                    GameObject otro = p.Length > 2 ? Objeto(p[2]) : Jugador();
                    Anfitrion.Tocar(otro, Objeto(p[1]));
                    respuesta = otro.name + " toca " + p[1]; break;
                case "tecla":
                    // The key name is matched case-insensitively, so "tecla space 0.5" holds
                    // KeyCode.Space.
                    var tecla = (KeyCode)Enum.Parse(typeof(KeyCode), p[1], true);
                    Anfitrion.Tecla(tecla, true);
                    // The key stays down for the given seconds, or for Anfitrion.paso when none
                    // are given, before it is released on the next line.
                    Anfitrion.Esperar(p.Length > 2 ? Numero(p[2]) : Anfitrion.paso);
                    Anfitrion.Tecla(tecla, false);
                    respuesta = "tecla " + tecla; break;
                case "decir": Anfitrion.Decir(resto); respuesta = "dicho: " + resto; break;
                // p[2] holds both coordinates together, for example "3 4", because the split stops
                // at three fields.
                case "colocar": respuesta = Escenas.Colocar(p[1], p[2]); break;
                // The answer echoes the seconds as typed, not the parsed number.
                case "esperar": Anfitrion.Esperar(Numero(p[1])); respuesta = "esperado " + p[1] + " s"; break;
                case "ver": return Ver();
                case "ayuda": return Ayuda;
                default: return "orden desconocida. " + Ayuda;
            }
            // Anfitrion.Fotograma is called once after every command that reached this point,
            // before the answer is returned.
            Anfitrion.Fotograma();
            return respuesta;
        }

        /// <summary>
        /// Parsing with the invariant culture means "0.5" reads the same on any system locale. Text
        /// that is not a number throws.
        /// </summary>
        static float Numero(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        public static GameObject Jugador()
        {
            // The tag "jugador" is tried first, then "Player". The result is null when neither
            // finds an object, a case Ver checks for.
            return GameObject.FindGameObjectWithTag("jugador") ?? GameObject.FindGameObjectWithTag("Player");
        }

        // The named object: an active one first, else an inactive one of the scene.
        public static GameObject Objeto(string nombre)
        {
            // GameObject.Find sees only active objects, so inactive ones come from
            // Anfitrion.Objetos, matched by exact name. Ejecutar does not catch the exception, so
            // it reaches Ejecutar's caller.
            return GameObject.Find(nombre) ?? Anfitrion.Objetos().FirstOrDefault(g => g.name == nombre)
                ?? throw new ArgumentException("no hay ningún objeto '" + nombre + "' en la escena");
        }

        // What a UI button's onClick does: calls the public method of a script on that object.
        public static string Pulsar(GameObject objeto, string metodo, string argumento)
        {
            // n is the parameter count to match: zero without an argument, one with one.
            int n = argumento == null ? 0 : 1;
            foreach (var c in objeto.GetComponents<MonoBehaviour>())
            {
                // Components are tried in GetComponents order. The first one with a public
                // instance method of that name and parameter count is used. Overloads with the
                // same count go to whichever GetMethods lists first.
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == n);
                if (m == null) continue;
                // The text is converted to the type of the method's single parameter before the
                // call.
                object[] args = n == 0 ? new object[0] : new[] { Argumento(argumento, m.GetParameters()[0].ParameterType) };
                // Anfitrion.Llamar receives the method name and arguments, not the MethodInfo
                // found above.
                Anfitrion.Llamar(c, metodo, args);
                return "pulsado " + objeto.name + "." + metodo;
            }
            // This is reached when no component matches. That includes a method that exists but
            // takes a different number of parameters.
            throw new ArgumentException(objeto.name + " no tiene el método público " + metodo);
        }

        // A GameObject argument names an object of the scene; any other is converted from the text.
        static object Argumento(string texto, Type tipo)
        {
            // The text names a scene object, so a missing name throws from Objeto.
            if (tipo == typeof(GameObject)) return Objeto(texto);
            // With the invariant culture, "3" becomes an int and "0.5" a float. A FormatException
            // is not caught here and passes out unchanged.
            try { return Convert.ChangeType(texto, tipo, CultureInfo.InvariantCulture); }
            catch (Exception e) when (e is InvalidCastException || e is OverflowException) { throw new ArgumentException("'" + texto + "' no sirve como " + tipo.Name); }
        }

        // With no method: the Button in sight named so, or whose label shows that text (a listed level's name).
        static UnityEngine.UI.Button Boton(string texto)
        {
            // Only objects active in the hierarchy that carry a Button are candidates.
            var botones = Anfitrion.Objetos().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UnityEngine.UI.Button>()).Where(b => b != null).ToList();
            // A match on the button's name is preferred over a match on any child label. The
            // empty-text check keeps a bare "pulsar" from matching a button whose label is empty.
            return botones.FirstOrDefault(b => b.name == texto) ?? botones.FirstOrDefault(b => texto != "" && b.GetComponentsInChildren<TMP_Text>().Any(t => t.text == texto));
        }

        static string PulsarBoton(UnityEngine.UI.Button boton, string texto)
        {
            if (boton == null) throw new ArgumentException("no hay ningún botón '" + texto + "' a la vista");
            Anfitrion.Pulsar(boton);
            // When the button was found by its label, the label is added: "pulsado btnNivel (Nivel
            // 1)".
            return "pulsado " + boton.name + (boton.name == texto ? "" : " (" + texto + ")");
        }

        // The scene's name, its active texts and images and the player's position, as a player reads the screen.
        public static string Ver()
        {
            var sb = new StringBuilder("Escena: " + SceneManager.GetActiveScene().name);
            // FindObjectsOfType returns only active objects. Newlines in a text become spaces so
            // each entry stays on one line.
            foreach (var t in UnityEngine.Object.FindObjectsOfType<TMP_Text>().Where(t => t.enabled && !string.IsNullOrWhiteSpace(t.text)))
                sb.Append("\n  " + t.name + ": " + t.text.Replace("\n", " "));
            foreach (var s in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.enabled && s.sprite != null))
                sb.Append("\n  " + s.name + " (imagen): " + s.sprite.name);
            GameObject jugador = Jugador();
            if (jugador != null)
                sb.Append("\n  " + jugador.name + " (posición): " + jugador.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + jugador.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture));
            return sb.ToString();
        }
    }
}
