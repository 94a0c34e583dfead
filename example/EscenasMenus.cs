// The menus: menuPrincipal (new game, continue, settings, log-in, account, activation code),
// escenaInicial (script_controlador_play forwards to the level menu) and escenaNiveles.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static partial class Escenas
    {
        /// <summary>
        /// Three scene names are registered. escenaInicial's builder is a single line that puts
        /// script_controlador_play on its object.
        /// </summary>
        static partial void RegistrarMenus()
        {
            Anfitrion.RegistrarEscena("menuPrincipal", MenuPrincipal);
            Anfitrion.RegistrarEscena("escenaInicial", () => Poner<script_controlador_play>(Objeto("script_controlador_play")));
            Anfitrion.RegistrarEscena("escenaNiveles", EscenaNiveles);
        }

        static void MenuPrincipal()
        {
            // The menu sounds are set up first, before any menu script is added.
            MenusAudio();
            var menu = Objeto("menuPrincipal").AddComponent<menuPrincipal>();
            // These strings are the scene names the menu loads for a new game and for continuing.
            // Both are registered just above.
            menu.escenaInicial = "escenaInicial";
            menu.escenaContinuarJuego = "escenaNiveles";
            Rellenar(menu);
            // These panel fields are not assigned in this method and are used only after
            // Rellenar(menu).
            menu.panelReiniciarJuego.SetActive(false);
            menu.panelExplicacionTeclado.SetActive(false);
            // The gear button is shared: both configuracion and iniciarSesion receive it as
            // btnConfiguracion.
            GameObject engranaje = Objeto("btnConfiguracion");

            // Each panel holds its script and starts hidden; the settings panel opens the others.
            var conf = MenusPanel("panelDeConfiguracion").AddComponent<configuracion>();
            // The settings script lives on its own panel, so that panel is also its
            // panelDeConfiguracion.
            conf.panelDeConfiguracion = conf.gameObject;
            conf.btnConfiguracion = engranaje;
            // MenusPanel hides each panel. The same objects then host the log-in, new-account and
            // activation scripts below.
            conf.panelInicioDeSesion = MenusPanel("panelInicioDeSesion");
            conf.panelCrearCuenta = MenusPanel("panelCrearCuenta");
            conf.PanelActivarCodigo = MenusPanel("PanelActivarCodigo");
            conf.textosInformativos = new[] { "Inicia sesión o crea una cuenta para activar el juego." };
            Rellenar(conf);

            var sesion = conf.panelInicioDeSesion.AddComponent<iniciarSesion>();
            sesion.panelInicioDeSesion = conf.panelInicioDeSesion;
            sesion.btnConfiguracion = engranaje;
            // These conf fields are read only after Rellenar(conf) on the line above, so the two
            // panels share conf's back button, log-in button and info text.
            sesion.btnAtrasPanelConfiguracion = conf.btnAtrasPanelConfiguracion;
            sesion.btnIniciarSesionPanelConfiguracion = conf.botonIniciarSesion.gameObject;
            sesion.textInformacionCorreoConSesionActiva = conf.textInformacion;
            // Six messages, kept in this order.
            sesion.textosInformativos = new[] { "El correo no es válido.", "La contraseña debe tener al menos 8 caracteres.",
                "No hay ninguna cuenta con ese correo.", "La contraseña es incorrecta.", "¡Bienvenido! Sesión iniciada.", "Validando ..." };
            Rellenar(sesion);
            // scriptControlLoguin sits on the same log-in panel as iniciarSesion.
            Poner<scriptControlLoguin>(conf.panelInicioDeSesion);

            var cuenta = conf.panelCrearCuenta.AddComponent<crearCuenta>();
            cuenta.panelCrearCuenta = conf.panelCrearCuenta;
            // Sixteen messages, kept in this order.
            cuenta.textosInformativos = new[] { "", "Creando la cuenta ...", "Escribe tu nombre.", "Escribe tu correo.", "Escribe una contraseña.",
                "El nombre debe tener entre 7 y 40 caracteres.", "La contraseña debe tener entre 8 y 20 caracteres.", "El correo no es válido.",
                "Ya existe una cuenta con ese correo.", "No se pudo consultar la cuenta.", "Faltan datos para crear la cuenta.",
                "No se pudo crear la cuenta de padre.", "Cuenta de padre creada.", "No se pudo crear la cuenta de estudiante.",
                "Cuenta de estudiante creada.", "Sin conexión: no se pudo crear la cuenta." };
            Rellenar(cuenta);
            // Comandos.Objeto returns the first object matching a name, so two objects named
            // inputContraseña would make "escribir inputContraseña" reach only one of them.
            cuenta.inputContraseña.name = "inputContraseñaNueva"; // the log-in panel has its own inputContraseña
            // Option indexes follow this order: "elegir dropdownPerfil 2" selects "Estudiante".
            cuenta.dropdownPerfil.AddOptions(new List<string> { "Padre de familia", "Docente", "Estudiante" });
            cuenta.dropdownEdad.AddOptions(new List<string> { "5-7", "8-10", "11-13", "14 o más" });

            var codigo = conf.PanelActivarCodigo.AddComponent<validarCodigoActivacion>();
            codigo.PanelActivarCodigo = conf.PanelActivarCodigo;
            // Eight messages, kept in this order.
            codigo.textosInformativos = new[] { "El código debe tener 6 caracteres.", "Inicia sesión para activar un código.", "Validando el código ...",
                "¡Juego activado!", "Faltan datos del código.", "El código no es válido.", "El código ya fue usado.", "Sin conexión: no se pudo validar el código." };
            Rellenar(codigo);
        }

        static void EscenaNiveles()
        {
            // EscenaNiveles gets its own audio controller from MenusAudio, just as menuPrincipal
            // does.
            MenusAudio();
            Poner<wifiValidador>(Objeto("wifiValidador"));
            Poner<inactivarBotonesEnDemo>(Objeto("inactivarBotonesEnDemo"));
            var niveles = Objeto("menuNiveles").AddComponent<menuNiveles>();
            niveles.velocidadOcultamientoFondoNegro = 2f;
            // the lists of built levels: one button per level, with its name
            GameObject botonNivel = Anfitrion.Prefab("botonNivel");
            // Each level button carries an Image, a Button, a RectTransform and a TextMeshProUGUI
            // child named nombreNivel.
            botonNivel.AddComponent<Image>(); botonNivel.AddComponent<Button>(); botonNivel.AddComponent<RectTransform>();
            Objeto("nombreNivel", botonNivel).AddComponent<TextMeshProUGUI>();
            var propios = MenusPanel("panelMostrarNivelesCreados").AddComponent<listarNivelesPropios>();
            var compartidos = MenusPanel("panelMostrarNivelesCompartidos").AddComponent<listarNivelesCompartidos>();
            // The chained assignment gives both lists the same prefab.
            propios.levelButtonPrefab = compartidos.levelButtonPrefab = botonNivel;
            Rellenar(propios); Rellenar(compartidos);
            // Both list panels are handed to menuNiveles before Rellenar(niveles).
            niveles.panelMostrarNivelesCreados = propios.gameObject;
            niveles.panelMostrarNivelesCompartidos = compartidos.gameObject;
            Rellenar(niveles);
            // Buttons T3..T9 show their "active" sprite and text once the table before is passed.
            Button[] botones = { niveles.botonT3, niveles.botonT4, niveles.botonT5, niveles.botonT6, niveles.botonT7, niveles.botonT8, niveles.botonT9 };
            // Both arrays pair by index and must keep the same length and order. At i = 0,
            // botonT3's text reads "Tabla del 3"; at i = 6, it reads "Tabla del 9".
            TextMeshProUGUI[] textos = { niveles.textoBotonT3Activo, niveles.textoBotonT4Activo, niveles.textoBotonT5Activo, niveles.textoBotonT6Activo,
                niveles.textoBotonT7Activo, niveles.textoBotonT8Activo, niveles.textoBotonT9Activo };
            for (int i = 0; i < botones.Length; i++)
            {
                botones[i].gameObject.AddComponent<Image>();
                textos[i].text = "Tabla del " + (i + 3);
                // Each "active" text starts hidden.
                textos[i].gameObject.SetActive(false);
            }
            // These panels and the left-scroll button start hidden once niveles is filled.
            niveles.panelConstructorNombreNivel.SetActive(false);
            niveles.panelConfirmarEliminacionDeNivel.SetActive(false);
            niveles.botonDesplazamientoIzq.SetActive(false);
            niveles.panelBotonesVideos.SetActive(false);
        }

        // The menus' sounds: the buttons' click (efectosDeSonido[0]) and the background music.
        static void MenusAudio()
        {
            var audio = Objeto("audioControladorMenu").AddComponent<audioControladorMenu>();
            // A single AudioSource named clic is the whole efectosDeSonido array, at index 0.
            audio.efectosDeSonido = new[] { Objeto("clic", audio.gameObject).AddComponent<AudioSource>() };
            Rellenar(audio);
        }

        static GameObject MenusPanel(string nombre)
        {
            GameObject g = Objeto(nombre);
            // The panel is deactivated before it is returned. A script added to an inactive object
            // in Unity does not get its Awake until the object is activated.
            g.SetActive(false);
            return g;
        }
    }
}
