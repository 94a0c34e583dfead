// The three mini-games that resumenNivel loads after a level: parejas, contra reloj and
// verdadero/falso. Each holds its script (on an object of the same name, the one a player's
// buttons call), its buttons, texts, icons and bars, and the audioControlador.
using System.Linq;
using TMPro;
using UnityEngine;

namespace Ejemplo
{
    public static partial class Escenas
    {
        static partial void RegistrarMiniJuegos()
        {
            Anfitrion.RegistrarEscena("miniJparejasImagen", () => MiniJuego<miniJParejasImagenes>().nivelACargar = "escenaNiveles");
            Anfitrion.RegistrarEscena("miniJContraReloj", () => MiniJuego<miniJParejasContraReloj>().nivelACargar = "escenaNiveles");
            Anfitrion.RegistrarEscena("miniJverdaderoFalso", () =>
            {
                var juego = MiniJuego<miniJverdaderoFalso>();
                juego.nivelACargar = "escenaNiveles";
                juego.barrasEstadoCantidadDeOperaciones = Enumerable.Range(1, 5).Select(i => Objeto("barra" + i, juego.gameObject)).ToArray();
            });
        }

        // The mini-game's script with its UI as the inspector wires it: each GOx and its x (a button
        // or a text) are one object named x, a button's label textoX its child; the icons fade
        // (a renderer) and start hidden.
        static T MiniJuego<T>() where T : MonoBehaviour
        {
            GameObject g = Objeto(typeof(T).Name);
            T juego = g.AddComponent<T>();
            foreach (var go in typeof(T).GetFields().Where(f => f.Name.StartsWith("GO")))
            {
                string nombre = go.Name.Substring(2);
                GameObject objeto = Objeto(nombre, g);
                go.SetValue(juego, objeto);
                var componente = typeof(T).GetField(nombre);
                if (componente != null) componente.SetValue(juego, objeto.AddComponent(componente.FieldType));
                var etiqueta = typeof(T).GetField("texto" + char.ToUpper(nombre[0]) + nombre.Substring(1));
                if (etiqueta != null) etiqueta.SetValue(juego, Objeto(etiqueta.Name, objeto).AddComponent<TextMeshProUGUI>());
            }
            Objeto("textoSiguiente", g.transform.Find("botonSiguiente").gameObject).AddComponent<TextMeshProUGUI>().text = "Siguiente";
            foreach (string icono in new[] { "iconoAcierto", "iconoError" })
            {
                GameObject objeto = Objeto(icono, g);
                objeto.AddComponent<SpriteRenderer>();
                objeto.SetActive(false);
                typeof(T).GetField(icono).SetValue(juego, objeto);
            }
            Rellenar(juego);

            var audio = Objeto("audioControlador").AddComponent<audioControlador>();
            audio.efectosDeSonido = Enumerable.Range(0, 75).Select(i => Objeto("efectoDeSonido" + i, audio.gameObject).AddComponent<AudioSource>()).ToArray();
            Rellenar(audio);
            return juego;
        }
    }
}
