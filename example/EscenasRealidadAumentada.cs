// The augmented-reality level of the table of 2 (ARtablaDel2, and ARtablaDel2Demo in demo mode):
// the RA player walks into the numbers numero0RA..numero18RA, and after a wrong answer the error
// panel listens for the spoken answer.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

namespace Ejemplo
{
    public static partial class Escenas
    {
        static partial void RegistrarRealidadAumentada()
        {
            // Both scene names use one builder; demo changes only the death zone at the end.
            Anfitrion.RegistrarEscena("ARtablaDel2", () => EscenaRealidadAumentada(false));
            Anfitrion.RegistrarEscena("ARtablaDel2Demo", () => EscenaRealidadAumentada(true));
        }

        // An image of the scene, shown to the player as a text label.
        static GameObject Letrero(string nombre, GameObject padre, string texto, bool activo = false)
        {
            GameObject g = Objeto(nombre, padre);
            // Every Letrero call in this file keeps the default activo, so each label starts
            // hidden.
            g.AddComponent<TextMeshProUGUI>().text = texto;
            g.SetActive(activo);
            return g;
        }

        static void EscenaRealidadAumentada(bool demo)
        {
            // One particles prefab serves as every effect in the level: death, attack, number
            // pickup, coin and the praise texts.
            GameObject particulas = Anfitrion.Prefab("particulas");

            var audio = Poner<audioControlador>(Objeto("audioControlador"));
            // Seventy-five AudioSources are created as children, named efecto0 to efecto74.
            audio.efectosDeSonido = Enumerable.Range(0, 75).Select(i => Objeto("efecto" + i, audio.gameObject).AddComponent<AudioSource>()).ToArray();
            Poner<wifiValidador>(Objeto("wifiValidador"));
            Poner<validarModoConstructor>(Objeto("validarModoConstructor"));
            // The pause menu goes back to the level list or the main menu by these scene names.
            var pausa = Poner<menuPausa>(Objeto("menuPausa"));
            pausa.panelDepausa.SetActive(false);
            pausa.seleccionDeNivel = "escenaNiveles";
            pausa.menuPrincipal = "menuPrincipal";

            // The player: moved by the on-screen joystick, lives, and the feet that stomp skeletons.
            GameObject jugador = Objeto("jugadorRA", null, "jugador");
            var control = jugador.AddComponent<jugadorControladorRA>();
            // The CharacterController is added before Rellenar(control).
            control.controladorPersonaje = jugador.AddComponent<CharacterController>();
            Rellenar(control);
            // modeloPersonaje is read only after Rellenar(control), and it becomes the only body
            // part.
            control.partesDelJugador = new[] { control.modeloPersonaje };
            // joystick is a private field, so it is set by reflection. If it is renamed, GetField
            // returns null and SetValue throws.
            typeof(jugadorControladorRA).GetField("joystick", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(control, Objeto("joystick").AddComponent<FixedJoystick>());
            var vidas = jugador.AddComponent<jugadorControlVidasRA>();
            vidas.vidasMaximas = 3;
            // After a hit, the player stays immune for one second.
            vidas.tiempoInmune = 1f;
            vidas.particulasMuereJugador = particulas;
            // The attack-zone child carries the script that stomps skeletons, using the shared
            // particles as its death effect.
            Objeto("zonaAtaqueJugador", jugador).AddComponent<zonaAtaqueJugadorRA>().efectoDeMuerte = particulas;

            // The HUD.
            GameObject canvas = Objeto("canvasRA");
            var ui = canvas.AddComponent<uiCanvasControladorRA>();
            ui.textoNivelCompletado = Letrero("textoNivelCompletado", canvas, "¡Nivel completado!");
            ui.textoGameOver = Letrero("textoGameOver", canvas, "Game Over");
            Rellenar(ui);
            // textSignaIgual is used only after Rellenar(ui).
            ui.textSignaIgual.text = "=";
            ui.velocidadOcultamientoFondoNegro = 2f;

            // The level, its floating icons and the error panel that listens for the answer.
            GameObject nivel = Objeto("nivelControladorRA");
            GameObject panel = Objeto("panelErrorDeRespuesta", canvas);
            GameObject respuesta = Objeto("contenedorRespuestaCorrecta", panel);
            GameObject conteo = Objeto("contenedorTxtConteoRegresivoRespuesta", panel);
            var n = nivel.AddComponent<nivelControladorRA>();
            n.jugador = jugador;
            n.panelErrorDeRespuesta = panel;
            n.textErrorMultiplicando = Objeto("textErrorMultiplicando", panel).AddComponent<TextMeshProUGUI>();
            n.textErrorMultiplicador = Objeto("textErrorMultiplicador", panel).AddComponent<TextMeshProUGUI>();
            n.textErrorResultado = Objeto("textErrorResultado", panel).AddComponent<TextMeshProUGUI>();
            // textos holds the same three components assigned just above.
            n.textos = new[] { n.textErrorMultiplicando, n.textErrorMultiplicador, n.textErrorResultado };
            n.contenedorRespuestaCorrecta = respuesta;
            n.textRespuestaCorrecta = Objeto("textRespuestaCorrecta", respuesta).AddComponent<TextMeshProUGUI>();
            n.contenedorTxtConteoRegresivoRespuesta = conteo;
            n.textConteoRegresivoRespuesta = Objeto("textConteoRegresivoRespuesta", conteo).AddComponent<TextMeshProUGUI>();
            n.btnContinuar = Letrero("btnContinuar", panel, "Continuar");
            // The chained assignment makes the recording label also the object to animate.
            n.contenedorTxtindicarInicioGrabacion = n.objectToAnimate = Letrero("contenedorTxtindicarInicioGrabacion", panel, "[grabando]");
            n.imagenMicrofono = Letrero("imagenMicrofono", panel, "[micrófono]");
            n.imagenIconoAcierto = Letrero("imagenIconoAcierto", panel, "[icono acierto]");
            n.imagenIconoFallo = Letrero("imagenIconoFallo", panel, "[icono fallo]");
            n.iconoWifi = Letrero("iconoWifi", panel, "[sin wifi]");
            n.iconoAcierto = Letrero("iconoAcierto", canvas, "[acierto]");
            n.iconoError = Letrero("iconoError", canvas, "[error]");
            // The three praise fields share the one particles prefab.
            n.textoBien = n.textoGenial = n.textoBrutal = particulas;
            Rellenar(n);
            // Set after Rellenar(n), so these 2 seconds stand whatever Rellenar leaves in the
            // field.
            n.tiempoEnReaparecerJugador = 2f;
            respuesta.SetActive(false);
            // Both are hidden only after all their children are wired, the inner container first.
            panel.SetActive(false);
            Poner<eliminarNumeroRespuestaCorrectaRA>(Objeto("eliminarNumeroRespuestaCorrectaRA"));

            // The numbers of the table of 2; the second group shows once 8 is answered.
            GameObject segundoGrupo = Objeto("segundoGrupoDeNumeros");
            var numeros = new System.Collections.Generic.Dictionary<int, GameObject>();
            // The values are 0, 2, 4 and so on up to 18: ten numbers of the table of 2.
            foreach (int valor in Enumerable.Range(0, 10).Select(i => i * 2))
            {
                // 10 to 18 go under the second group; 0 to 8 have no parent object.
                GameObject g = Objeto("numero" + valor + "RA", valor >= 10 ? segundoGrupo : null);
                g.AddComponent<BoxCollider>().isTrigger = true;
                // The script type is looked up by name in nivelControladorRA's assembly; value 6
                // gives resultado_6RA.
                var script = (MonoBehaviour)g.AddComponent(typeof(nivelControladorRA).Assembly.GetType("resultado_" + valor + "RA"));
                // Each number has its own script type, so the shared fields are set by reflection.
                script.GetType().GetField("valorAsignado1").SetValue(script, valor);
                script.GetType().GetField("elementoPadre").SetValue(script, g);
                script.GetType().GetField("particulasTomaNumero").SetValue(script, particulas);
                numeros[valor] = g;
            }
            // Only resultado_8RA gets the second group, the one that shows it.
            numeros[8].GetComponent<resultado_8RA>().segundoGrupoDeNumeros = segundoGrupo;
            var ultimo = numeros[18].GetComponent<resultado_18RA>();
            // resultado_18RA receives the objects for 10, 12, 14 and 16.
            ultimo.numero10 = numeros[10]; ultimo.numero12 = numeros[12]; ultimo.numero14 = numeros[14]; ultimo.numero16 = numeros[16];
            // The group is hidden after its five numbers are created under it.
            segundoGrupo.SetActive(false);

            // Coins, a gem, a heart, a skeleton and the death zone.
            foreach (var (nombre, tipo) in new[] { ("monedaRA", 0), ("gemaRA", 1), ("corazonRA", 2) })
            {
                GameObject g = Objeto(nombre);
                g.AddComponent<BoxCollider>().isTrigger = true;
                var c = g.AddComponent<coleccionablesRA>();
                // tipo 0 is a coin, 1 a gem and 2 a heart; exactly one flag is true on each.
                c.esUnaMoneda = tipo == 0; c.esUnaGema = tipo == 1; c.esUnCorazon = tipo == 2;
                c.efectoTomarMoneda = particulas;
            }
            GameObject esqueleto = Objeto("esqueletoRA");
            esqueleto.AddComponent<Rigidbody2D>();
            esqueleto.AddComponent<SpriteRenderer>();
            // The Rigidbody2D, SpriteRenderer and Animator are added before the enemy script.
            esqueleto.AddComponent<Animator>();
            var e = Poner<enemigoEsqueletoRA>(esqueleto);
            e.velocidadDeDesplazamiento = 1f; e.tiempoDeMovimiento = 2f; e.tiempoDeEspera = 1f;
            // The limit objects are read after Poner. The skeleton walks between x = -2 and x = 2.
            e.limiteIzquierdo.position = new Vector3(-2, 0, 0); e.limiteDerecho.position = new Vector3(2, 0, 0);
            Objeto("cuerpoEsqueleto", esqueleto, "enemigoEsqueleto").AddComponent<BoxCollider>().isTrigger = true;
            GameObject ataque = Objeto("ataqueEsqueleto", esqueleto);
            ataque.AddComponent<BoxCollider>().isTrigger = true;
            ataque.AddComponent<esqueletoAtacaJugadorRA>();
            GameObject zona = Objeto(demo ? "zonaDeMuerteRADemo" : "zonaDeMuerteRA");
            zona.AddComponent<BoxCollider>().isTrigger = true;
            // The demo flag picks both the object's name and the matching death-zone script.
            if (demo) zona.AddComponent<zonaDeMuerteRADemo>(); else zona.AddComponent<zonaDeMuerteRA>();
        }
    }
}
