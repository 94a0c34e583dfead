// The level constructor (constructorDeNiveles): LevelManager and its palette, the grid, the save
// panel, the review quiz, the level's controllers and the player. The pieces a player places
// (`colocar`) or a saved level loads are copies of the palette under LevelManager.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static partial class Escenas
    {
        static partial void RegistrarConstructor()
        {
            Anfitrion.RegistrarEscena("constructorDeNiveles", ConstruirConstructorDeNiveles);
        }

        // The products of the tables 2 to 9: an answer group cOpcionesresultadoN and a button cbResultado_N each.
        static readonly int[] productosDeLasTablas = Enumerable.Range(2, 8).SelectMany(t => Enumerable.Range(0, 10).Select(m => t * m)).Distinct().OrderBy(n => n).ToArray();

        static void ConstruirConstructorDeNiveles()
        {
            GameObject interfaz = Objeto("interfazConstructor");

            // LevelManager: its children are the level's pieces, so the panels its fields name live in the interface.
            GameObject gestor = Objeto("LevelManager");
            var manager = gestor.AddComponent<LevelManager>();
            manager.panelMultiplicacionDeRepaso = Objeto("panelMultiplicacionDeRepaso", interfaz);
            manager.panelRectTransform = manager.panelMultiplicacionDeRepaso.AddComponent<RectTransform>();
            manager.panelRectTransform.localScale = Vector3.zero;
            manager.objetoImagenDeFondo = Objeto("imagenDeFondo"); // the level's background, a child of LevelManager (saved with its sprite)
            manager.objetoImagenDeFondo.AddComponent<SpriteRenderer>();
            Rellenar(manager);
            foreach (Transform hijo in gestor.transform.Cast<Transform>().ToList()) hijo.SetParent(interfaz.transform, false);
            manager.objetoImagenDeFondo.transform.SetParent(gestor.transform, false);
            manager.panelOpcionesDeGuardado.SetActive(false);
            manager.panelResumen.SetActive(false);
            Objeto("Background", manager.sliderVisibilidadNivel.gameObject).AddComponent<Image>();
            foreach (var b in new[] { manager.botonPausa, manager.botonSalto, manager.botonDefensa, manager.botonCaminaDerecha, manager.bontonAgacharse, manager.botonCaminaIzquierda })
                b.gameObject.AddComponent<Image>();
            // the palette's buttons, by tab (demo mode leaves the first ones usable)
            foreach (var (contenido, cuantos) in new[] { (manager.contentScrollSuelos, 20), (manager.contentScrollPlataformas, 18), (manager.contentScrollComplementos, 8),
                         (manager.contentScrollDecoradores, 10), (manager.contentScrollEnemigos, 4), (manager.contentScrollFondos, 10) })
                for (int i = 1; i <= cuantos; i++) Objeto(contenido.name + "_" + i, contenido).AddComponent<Button>();
            foreach (int n in productosDeLasTablas) Objeto("cbResultado_" + n, manager.contentScrollResultados).AddComponent<Button>();
            manager.prefabs = PaletaDelConstructor();

            var grid = Objeto("GridManager").AddComponent<GridManager>();
            grid.linePrefab = Anfitrion.Prefab("linea");
            grid.linePrefab.AddComponent<LineRenderer>();

            Objeto("wifiValidador").AddComponent<wifiValidador>();
            Objeto("validarModoConstructor").AddComponent<validarModoConstructor>();
            var pausa = Poner<menuPausa>(Objeto("menuPausa"));
            pausa.panelDepausa.SetActive(false);
            pausa.seleccionDeNivel = "escenaNiveles";
            pausa.menuPrincipal = "menuPrincipal";
            Poner<imagenResultados>(Objeto("imagenResultados"));
            Objeto("eliminarNumeroRespuestaCorrecta").AddComponent<eliminarNumeroRespuestaCorrecta>();

            var audio = Poner<audioControlador>(Objeto("audioControlador"));
            audio.efectosDeSonido = Enumerable.Range(0, 75).Select(i => Objeto("efecto" + i, audio.gameObject).AddComponent<AudioSource>()).ToArray();

            var nivel = Poner<nivelControlador>(Objeto("nivelControlador"));
            nivel.audiosOperacion = Enumerable.Range(0, 10).Select(i => Objeto("operacionPor" + i, nivel.gameObject).AddComponent<AudioSource>()).ToArray();
            foreach (var g in new[] { nivel.panelErrorDeRespuesta, nivel.textoBien, nivel.textoGenial, nivel.textoBrutal, nivel.iconoAcierto, nivel.iconoError }) g.SetActive(false);

            var ui = Poner<uiControlador>(Objeto("uiControlador"));
            ui.textoNivelCompletado.SetActive(false);
            ui.textoGameOver.SetActive(false);

            // the player
            GameObject jugador = Objeto("jugador", null, "jugador");
            var controlador = jugador.AddComponent<jugadorControlador>();
            controlador.jugador = jugador.transform;
            controlador.RbJugador = jugador.AddComponent<Rigidbody2D>();
            jugador.AddComponent<Animator>();
            controlador.velocidadDeMovimiento = 5;
            controlador.partesDelJugador = new[] { Objeto("cuerpo", jugador) };
            Rellenar(controlador);
            Poner<jugadorControlVidas>(jugador).vidasMaximas = 3;
            var bola = Poner<bolaRobotControlador>(Objeto("bolaRobot", jugador));
            bola.bolaDeNievePrefab = Anfitrion.Prefab("bolaDeNieve");
            bola.bolaDeNievePrefab.AddComponent<disparoBolaRobot>();
            Objeto("checkPointControlador").AddComponent<checkPointControlador>().checkPoints = new checkPoint[0];
        }

        // The pieces a level is built from (the names LevelManager and the answer scripts look up).
        static GameObject[] PaletaDelConstructor()
        {
            var paleta = new System.Collections.Generic.List<GameObject>();
            GameObject Pieza(string nombre)
            {
                GameObject p = Anfitrion.Prefab(nombre);
                p.AddComponent<SpriteRenderer>();
                p.AddComponent<BoxCollider2D>();
                paleta.Add(p);
                return p;
            }
            Pieza("cPlataforma1");
            Pieza("cDecoracion1");
            Pieza("cEnemigo1");
            foreach (int n in productosDeLasTablas)
                Objeto("valorOpcionDeResultado", Pieza("cOpcionesresultado" + n)).AddComponent<SpriteRenderer>();

            // the pillars: touching one opens the answer panel for "multiplicando x N"; its bridge shows once it is touched
            for (int n = 0; n <= 9; n++)
            {
                GameObject pilar = Anfitrion.Prefab("multiplicarPor" + n);
                var valor = pilar.AddComponent<valorMultiplicador>();
                valor.valorDelMultiplicador = n;
                valor.objetoValorMultiplicador = pilar;
                pilar.AddComponent<SpriteRenderer>();
                pilar.AddComponent<CircleCollider2D>().isTrigger = true;
                pilar.AddComponent(System.Type.GetType("controlColliderPor" + n + ", Assembly-CSharp"));
                Objeto("puente", pilar).AddComponent<BoxCollider2D>();
                paleta.Add(pilar);
            }

            // the answer panel (scaled to nothing until a pillar opens it), in its own canvas
            GameObject canvas = Anfitrion.Prefab("canvasOpcionesDeResultado");
            GameObject panel = Objeto("panelOpcionesDeResultado", canvas);
            panel.AddComponent<RectTransform>().localScale = Vector3.zero;
            System.Type[] botones = { typeof(botonResultado_opc1), typeof(botonResultado_opc2), typeof(botonResultado_opc3) };
            for (int i = 0; i < 3; i++)
            {
                GameObject boton = Objeto("botonOpcionResultado" + i, panel);
                boton.AddComponent<Image>();
                boton.AddComponent<Button>();
                boton.AddComponent(botones[i]);
            }
            paleta.Add(canvas);
            return paleta.ToArray();
        }
    }
}
