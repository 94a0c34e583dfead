// The rhythm game answered by voice (escena_principal, started on its own: `dotnet run --project
// example -- escena_principal`) and its summary (escenaResumenNivel).
using TMPro;
using UnityEngine;

namespace Ejemplo
{
    public static partial class Escenas
    {
        /// <summary>
        /// Stores two scene builders under their names through Anfitrion.RegistrarEscena, which
        /// only records each lambda, so nothing below is built until that scene is loaded.
        /// </summary>
        static partial void RegistrarRitmo()
        {
            Anfitrion.RegistrarEscena("escena_principal", () =>
            {
                GameObject canvas = Objeto("Canvas");
                GameObject g = Objeto("controlador");
                g.AddComponent<Animator>();
                var c = g.AddComponent<script_controlador>();
                c.textPuntaje = Objeto("textPuntaje", canvas).AddComponent<TextMeshProUGUI>();
                c.textVidas = Objeto("textVidas", canvas).AddComponent<TextMeshProUGUI>();
                // The lives text starts from whatever c.vidas holds right after AddComponent,
                // since nothing has changed it yet.
                c.textVidas.text = c.vidas.ToString();
                c.textTablaEnJuego = Objeto("textTablaEnJuego", canvas).AddComponent<TextMeshProUGUI>();
                c.textConteoRegresivo = Objeto("textConteoRegresivo", canvas).AddComponent<TextMeshProUGUI>();
                c.objBarraDeRitmo = Objeto("barraDeRitmo");
                c.objBarraDeRitmo.AddComponent<SpriteRenderer>();
                // Anfitrion.Prefab keeps each of these objects out of the scene's roots and marks
                // it as a prefab, so the controller copies them with Instantiate instead of
                // finding them in the scene.
                c.prefabImagenMicrofono = Anfitrion.Prefab("microfono");
                c.prefabSignoX = Anfitrion.Prefab("signoX");
                c.prefabSignoIgual = Anfitrion.Prefab("signoIgual");
                // ConSprite gives these four prefabs a SpriteRenderer as well, which the three
                // earlier ones lack.
                c.prefabmultiplicando = ConSprite("multiplicando");
                c.prefabmultiplicador = ConSprite("multiplicador");
                c.prefabResultado = ConSprite("resultado");
                c.prefabNotificacionResultadoOperacion = ConSprite("aciertoOFalla");
                // [0] "Go!", [1..3] the count
                c.efectosDeSonido = new[] { Clip("go"), Clip("uno"), Clip("dos"), Clip("tres") };
                Rellenar(c);
            });

            // The summary scene holds a single object, "resumen", carrying
            // scriptControlResumenNivel.
            Anfitrion.RegistrarEscena("escenaResumenNivel", () => Poner<scriptControlResumenNivel>(Objeto("resumen")));
        }

        static GameObject ConSprite(string nombre)
        {
            GameObject p = Anfitrion.Prefab(nombre);
            p.AddComponent<SpriteRenderer>();
            return p;
        }

        /// <summary>
        /// The clip carries only its name, which the AudioSource stub prints when a source playing
        /// it starts.
        /// </summary>
        static AudioClip Clip(string nombre) { return new AudioClip { name = nombre }; }
    }
}
