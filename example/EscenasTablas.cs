// The table levels tablaDel2..tablaDel9 and their summary, resumenNivel.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static partial class Escenas
    {
        /// <summary>
        /// Eight level scenes are registered, tablaDel2 through tablaDel9, plus resumenNivel; each
        /// is built only when loaded.
        /// </summary>
        static partial void RegistrarTablas()
        {
            for (int n = 2; n <= 9; n++)
            {
                // The copy is needed because a for loop shares one n across iterations; lambdas
                // capturing n would all see 10, its value after the loop, and build tablaDel10
                // contents for every scene.
                int tabla = n;
                Anfitrion.RegistrarEscena("tablaDel" + tabla, () => Tabla(tabla));
            }
            Anfitrion.RegistrarEscena("resumenNivel", ResumenNivel);
        }

        // A table level: the answer groups of its products along the way, and the level's own objects.
        static void Tabla(int tabla)
        {
            // The scene name is kept only for PonerEnemigos at the end, which receives the level's
            // name.
            string escena = "tablaDel" + tabla;
            NivelComun();

            var imagenes = Poner<imagenResultados>(Objeto("imagenResultados"));
            imagenes.destelloAcierto.SetActive(false);
            imagenes.explosion2.SetActive(false);
            Poner<eliminarNumeroRespuestaCorrecta>(Objeto("eliminarNumeroRespuestaCorrecta"));

            // opcionesresultadoN (resultadoN) with its options resultadoN_opc1..3 for each product of the
            // table; the product 0 has the unnumbered scripts resultado and resultado_opc1..3.
            for (int m = 0; m <= 9; m++)
            {
                // Example: for tablaDel7 and m = 3, producto is 21, the group is
                // "opcionesresultado21" at x = 40 and its script class is "resultado21"; m = 0
                // gives producto 0 in every table, so every level has the unnumbered "resultado"
                // group at x = 10.
                int producto = tabla * m;
                string clase = "resultado" + (producto == 0 ? "" : producto.ToString());
                GameObject grupo = Objeto("opcionesresultado" + producto);
                // Groups stand 10 units apart, from x = 10 for m = 0 to x = 100 for m = 9.
                grupo.transform.position = new Vector3(10 + 10 * m, 0, 0);
                var opciones = new GameObject[3];
                for (int i = 0; i < 3; i++)
                {
                    // Each option is a child of the group, named like its script, for example
                    // resultado21_opc2.
                    opciones[i] = Objeto(clase + "_opc" + (i + 1), grupo);
                    opciones[i].AddComponent<SpriteRenderer>();
                    // The options are triggers, so they answer contacts only through
                    // OnTriggerEnter2D and OnTriggerExit2D.
                    opciones[i].AddComponent<BoxCollider2D>().isTrigger = true;
                    // The type is looked up by plain name in nivelControlador's assembly, so each
                    // product needs a class in the global namespace named exactly
                    // resultadoN_opc1..3 (no number for product 0).
                    Component opcion = opciones[i].AddComponent(Script(clase + "_opc" + (i + 1)));
                    // Each option gets its group as elementoPadre before the group's own script
                    // exists; the group script is added only after all three options are in place.
                    Campo(opcion, "elementoPadre", grupo);
                    Rellenar(opcion);
                }
                Component script = grupo.AddComponent(Script(clase));
                // The group script receives the three option objects, in order opc1..opc3, and the
                // product it stands for as valorDeLaRespuesta.
                Campo(script, "opcionesDeResultado", opciones);
                Campo(script, "valorDeLaRespuesta", producto);
                Rellenar(script);
            }

            // coleccionables, puntos de control y una zona de muerte
            foreach (string c in new[] { "moneda", "gema", "corazon" })
            {
                // One collectible of each kind, each with a trigger collider and exactly one of
                // the three flags set true by its name.
                var col = Objeto(c).AddComponent<coleccionables>();
                col.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
                col.esUnaMoneda = c == "moneda"; col.esUnaGema = c == "gema"; col.esUnCorazon = c == "corazon";
                Rellenar(col);
                // efectoTomarMoneda is not assigned here, so it must already be set when this line
                // runs; the same holds for each object deactivated right after a Rellenar call
                // below.
                col.efectoTomarMoneda.SetActive(false);
            }
            Poner<checkPointControlador>(Objeto("checkPointControlador"));
            for (int i = 1; i <= 2; i++)
            {
                GameObject punto = Objeto("checkPoint" + i);
                // The two checkpoints stand at x = 50 and x = 100, one unit up.
                punto.transform.position = new Vector3(50 * i, 1, 0);
                punto.AddComponent<BoxCollider2D>().isTrigger = true;
                // Both checkpoints start showing their checkPointOff sprite.
                Poner<checkPoint>(punto).spriteCheckPoint.sprite = punto.GetComponent<checkPoint>().checkPointOff;
            }
            GameObject zona = Objeto("zonaDeMuerte");
            // The death zone is only a trigger; the contact reaches zonaDeMuerte through
            // OnTriggerEnter2D.
            zona.AddComponent<BoxCollider2D>().isTrigger = true;
            zona.AddComponent<zonaDeMuerte>();

            PonerEnemigos(escena);
        }

        // What every level holds: controllers, interface, player, pause menu, sounds.
        static void NivelComun()
        {
            var nivel = Objeto("nivelControlador").AddComponent<nivelControlador>();
            nivel.tiempoEnReaparecerJugador = 1f;
            nivel.panelErrorDeRespuesta = Objeto("panelErrorDeRespuesta", nivel.gameObject);
            nivel.textErrorMultiplicando = Texto("textErrorMultiplicando", nivel.panelErrorDeRespuesta, "");
            nivel.textErrorMultiplicador = Texto("textErrorMultiplicador", nivel.panelErrorDeRespuesta, "");
            nivel.textErrorResultado = Texto("textErrorResultado", nivel.panelErrorDeRespuesta, "");
            nivel.panelErrorDeRespuesta.SetActive(false);
            // Ten sources named audioOperacionPor0 to audioOperacionPor9, indices 0 to 9, under
            // the level controller.
            nivel.audiosOperacion = Enumerable.Range(0, 10).Select(i => Objeto("audioOperacionPor" + i, nivel.gameObject).AddComponent<AudioSource>()).ToArray();
            // The three praise messages are prefabs kept out of the scene, each holding its text
            // in a TextMeshProUGUI.
            nivel.textoBien = Prefab("textoBien", "¡Bien!");
            nivel.textoGenial = Prefab("textoGenial", "¡Genial!");
            nivel.textoBrutal = Prefab("textoBrutal", "¡Brutal!");
            Rellenar(nivel);
            nivel.iconoAcierto.SetActive(false);
            nivel.iconoError.SetActive(false);

            var ui = Objeto("uiControlador").AddComponent<uiControlador>();
            ui.velocidadOcultamientoFondoNegro = 2f;
            ui.textoNivelCompletado = Texto("textoNivelCompletado", ui.gameObject, "¡Nivel completado!").gameObject;
            ui.textoGameOver = Texto("textoGameOver", ui.gameObject, "Game Over").gameObject;
            Rellenar(ui);
            ui.textoNivelCompletado.SetActive(false);
            ui.textoGameOver.SetActive(false);
            // textSignaIgual is not set here, so it must exist after Rellenar(ui) for this
            // assignment to work.
            ui.textSignaIgual.text = "=";

            GameObject jugador = Objeto("jugador", null, "jugador");
            jugador.AddComponent<Animator>();
            jugador.AddComponent<BoxCollider2D>();
            var control = jugador.AddComponent<jugadorControlador>();
            control.jugador = jugador.transform;
            control.RbJugador = jugador.AddComponent<Rigidbody2D>();
            control.velocidadDeMovimiento = 5;
            control.fueszaDeSalto = 10f;
            control.fuerzaRebote = 5f;
            control.duracionRebote = 0.5f;
            control.fuerzaReboteAlAtacarEnemigo = 8f;
            // The player has a single part, its "cuerpo" child.
            control.partesDelJugador = new[] { Objeto("cuerpo", jugador) };
            GameObject bolaRobot = Objeto("bolaRobot", jugador);
            // jugadorControlador keeps this renderer; bolaRobotControlador flips it through
            // jugadorControlador.instance to face the player's direction.
            control.spriteRendererBolaRobot = bolaRobot.AddComponent<SpriteRenderer>();
            Rellenar(control);
            control.campoDeFuerzaJugador.SetActive(false);
            var vidas = jugador.AddComponent<jugadorControlVidas>();
            vidas.vidasMaximas = 3;
            vidas.tiempoInmune = 1f;
            Rellenar(vidas);
            vidas.particulasMuereJugador.SetActive(false);
            var bola = Poner<bolaRobotControlador>(bolaRobot);
            bola.bolaDeNievePrefab = Anfitrion.Prefab("bolaDeNieve");
            // bolaRobotControlador.disparar calls GetComponent<disparoBolaRobot>() on each copy of
            // this prefab, so the component must be on the prefab itself.
            bola.bolaDeNievePrefab.AddComponent<disparoBolaRobot>();

            var pausa = Objeto("menuPausa").AddComponent<menuPausa>();
            pausa.panelDepausa = Texto("panelDepausa", pausa.gameObject, "Pausa").gameObject;
            // Both pause menus lead to the same two scenes, escenaNiveles and menuPrincipal.
            pausa.seleccionDeNivel = "escenaNiveles";
            pausa.menuPrincipal = "menuPrincipal";
            Rellenar(pausa);
            pausa.panelDepausa.SetActive(false);
            var pausaDemo = Objeto("menuPausaDemo").AddComponent<menuPausaDemo>();
            pausaDemo.seleccionDeNivel = "escenaNiveles";
            pausaDemo.menuPrincipal = "menuPrincipal";
            Rellenar(pausaDemo);
            pausaDemo.panelDepausa.SetActive(false);
            Objeto("validarModoConstructor").AddComponent<validarModoConstructor>();

            // The returned controller is not needed here; building it is enough.
            Audio();
        }

        // The sounds: one effect per index the scripts pass, and the songs.
        static audioControlador Audio()
        {
            var audio = Objeto("audioControlador").AddComponent<audioControlador>();
            // audioControlador.reproducirEfectoDeSonido indexes this array directly, so effect
            // numbers must fall in 0 to 74.
            audio.efectosDeSonido = Fuentes(audio.gameObject, "efecto", 75);
            // Six songs for tables 2 to 7: reproducirMusicaExitoNivel uses index multiplicando -
            // 2, so table 2 maps to 0 and table 7 to 5.
            audio.musicaExitoNivel = Fuentes(audio.gameObject, "musicaExitoTabla", 6);
            // Three songs for table 8 and four for table 9; reproducirMusicaExitoNivel picks one
            // with Random.Range(0, Length) and keeps its index in numeroDeCancion.
            audio.musicaExitoTabla8 = Fuentes(audio.gameObject, "musicaExitoTabla8_", 3);
            audio.musicaExitoTabla9 = Fuentes(audio.gameObject, "musicaExitoTabla9_", 4);
            Rellenar(audio);
            return audio;
        }

        /// <summary>
        /// The children are named nombre0 to nombre(cantidad - 1); a count of 0 yields an empty
        /// array.
        /// </summary>
        static AudioSource[] Fuentes(GameObject padre, string nombre, int cantidad)
        {
            return Enumerable.Range(0, cantidad).Select(i => Objeto(nombre + i, padre).AddComponent<AudioSource>()).ToArray();
        }

        // The summary: the saved figures, retry and next.
        static void ResumenNivel()
        {
            var resumen = Objeto("resumenNivel").AddComponent<resumenNivel>();
            resumen.mensajesPorExito = new[] { "¡Excelente!", "¡Muy bien!" };
            resumen.mensajesPorFalla = new[] { "¡Sigue practicando!" };
            // tamañoMinimo is 30 and tamañoMaximo 40, with velocidadCambio 10 as the rate of
            // change between them.
            resumen.tamañoMinimo = 30; resumen.tamañoMaximo = 40; resumen.velocidadCambio = 10;
            resumen.velocidadOcultamientoFondoNegro = 2f;
            resumen.btnSiguiente = Objeto("btnSiguiente", resumen.gameObject);
            resumen.discoDeBaile = Objeto("discoDeBaile", resumen.gameObject);
            resumen.discoDeBaile.AddComponent<SpriteRenderer>();
            Rellenar(resumen);
            resumen.particularFinDeNivel.SetActive(false);
            resumen.bolaRobot.SetActive(false);
            // The summary scene has its own object named "jugador" with only an Animator.
            Objeto("jugador").AddComponent<Animator>();
            // The summary also gets the full audio controller, so the success songs can be played
            // and stopped there.
            Audio();
        }

        static TextMeshProUGUI Texto(string nombre, GameObject padre, string texto)
        {
            var t = Objeto(nombre, padre).AddComponent<TextMeshProUGUI>();
            t.text = texto;
            return t;
        }

        /// <summary>
        /// Unlike Anfitrion.Prefab alone, this prefab also carries a TextMeshProUGUI holding the
        /// given text.
        /// </summary>
        static GameObject Prefab(string nombre, string texto)
        {
            GameObject g = Anfitrion.Prefab(nombre);
            g.AddComponent<TextMeshProUGUI>().text = texto;
            return g;
        }

        static System.Type Script(string clase) { return typeof(nivelControlador).Assembly.GetType(clase); }

        /// <summary>
        /// GetField(nombre) finds only public instance or static fields; if the name is missing it
        /// returns null and SetValue throws NullReferenceException.
        /// </summary>
        static void Campo(Component c, string nombre, object valor)
        {
            c.GetType().GetField(nombre).SetValue(c, valor);
        }
    }
}
