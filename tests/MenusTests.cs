/*
 * Tests the main menu and the level menu by passing text commands to Hacer, opening scenes with
 * Abrir and reading the results from scene objects, PlayerPrefs keys, the current Escena and
 * captured console output. Account helpers run the same button sequence a player would and then
 * wait, so the panel message is read after the submission has been handled. Each test sets the
 * PlayerPrefs keys it needs before opening a scene, because the menus read them on start.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

// The main menu (settings, log-in, account, activation code) and the level menu, as a player uses them.
public class MenusTests : Juego
{
    /// <summary>
    /// Reads the message line of a panel, taken from its child named textInformacion.
    /// </summary>
    static string Texto(string panel) { return Objeto(panel).transform.Find("textInformacion").GetComponent<TextMeshProUGUI>().text; }

    // What the game prints (links it opens, quitting) while the commands run.
    static string Salida(params string[] ordenes)
    {
        // Console output is redirected only for these commands; the finally block restores the
        // previous writer even if a command throws, so later output does not land in this
        // discarded writer.
        var salida = new StringWriter();
        TextWriter antes = Console.Out;
        Console.SetOut(salida);
        try { foreach (string o in ordenes) Hacer(o); }
        finally { Console.SetOut(antes); }
        return salida.ToString();
    }

    static void CrearCuenta(string nombre, string correo, string contraseña)
    {
        // The create-account panel is reached through the settings and log-in panels, in this
        // order.
        Hacer("pulsar panelDeConfiguracion mostrarPanelDeConfiguracion");
        Hacer("pulsar panelDeConfiguracion mostrarPanelInicioDeSesion");
        Hacer("pulsar panelDeConfiguracion mostrarPanelCrearCuenta");
        Hacer("escribir inputNombre " + nombre);
        Hacer("escribir inputEmail " + correo);
        Hacer("escribir inputContraseñaNueva " + contraseña);
        Hacer("pulsar panelCrearCuenta validarDatos");
        Hacer("esperar 0.1");
    }

    static void IniciarSesion(string correo, string contraseña)
    {
        Hacer("escribir inputUsuario " + correo);
        Hacer("escribir inputContraseña " + contraseña);
        Hacer("pulsar panelInicioDeSesion IniciarSesion");
        Hacer("esperar 0.1");
    }

    [Fact]
    public void NuevoJuegoBorraElProgresoYPasaPorLaEscenaInicialAlMenuDeNiveles()
    {
        // Progress is seeded first so the test can check that a new game removes both keys.
        PlayerPrefs.SetInt("tablaDel2_desbloqueado", 1);
        PlayerPrefs.SetInt("tablaDel2_monedas", 12);
        Abrir("menuPrincipal");

        Hacer("pulsar menuPrincipal iniciarJuego");

        // The initial scene appears at once, and the level menu follows after the 0.1 wait.
        Assert.Equal("escenaInicial", Escena);
        Assert.False(PlayerPrefs.HasKey("tablaDel2_desbloqueado") || PlayerPrefs.HasKey("tablaDel2_monedas"));
        Hacer("esperar 0.1");
        Assert.Equal("escenaNiveles", Escena);
    }

    [Fact]
    public void ContinuarAbreElMenuDeNivelesFueraDelModoConstructor()
    {
        Abrir("menuPrincipal");
        Hacer("pulsar menuPrincipal continuarJuego");
        Assert.Equal("escenaNiveles", Escena);
        Assert.Equal("no", PlayerPrefs.GetString("juego_en_modo_constructor"));
    }

    [Fact]
    public void AlArrancarConUnUsuarioElServidorNoActivaElJuego()
    {
        // A stored user is still left in demo mode once the activation check has had 0.1 to
        // answer, and the user is kept.
        PlayerPrefs.SetString("usuario", "licencia@correo.com");
        Abrir("menuPrincipal");
        Hacer("esperar 0.1");
        Assert.Equal("si", PlayerPrefs.GetString("juego_en_modo_demo"));
        Assert.Equal("licencia@correo.com", PlayerPrefs.GetString("usuario"));
    }

    [Fact]
    public void PlanesAbreSuEnlaceYSalirCierraElJuego()
    {
        Abrir("menuPrincipal");
        // Both commands go into one capture, so the link line and the quit line are checked
        // against the same output.
        string salida = Salida("pulsar menuPrincipal AbrirUrlPlanesDePago", "pulsar menuPrincipal salirDelJuego");
        Assert.Contains("[abrir enlace] https://tablas-juego.example/planes/", salida);
        Assert.Contains("[salir de la aplicación]", salida);
    }

    [Fact]
    public void LosPanelesSeMuestranYSeOcultan()
    {
        Abrir("menuPrincipal");
        // Each panel is shown and hidden through its own object's methods.
        Hacer("pulsar menuPrincipal mostrarPanelConfirmacionReinicioJuego");
        Hacer("pulsar panelDeConfiguracion mostrarPanelDeConfiguracion");
        Assert.True(Objeto("panelReiniciarJuego").activeSelf && Objeto("panelDeConfiguracion").activeSelf);
        Hacer("pulsar menuPrincipal ocultarPanelConfirmacionReinicioJuego");
        Hacer("pulsar panelDeConfiguracion ocultarPanelDeConfiguracion");
        Assert.False(Objeto("panelReiniciarJuego").activeSelf || Objeto("panelDeConfiguracion").activeSelf);
    }

    [Fact]
    public void SonidosMusicaYResultadoApagadosSiguenApagadosTrasReiniciar()
    {
        Abrir("menuPrincipal");
        Assert.True(audioControladorMenu.instance.musicaDeFondo.isPlaying);
        Hacer("pulsar panelDeConfiguracion mostrarPanelDeConfiguracion");
        Hacer("pulsar panelDeConfiguracion inactivarSonidos");
        Hacer("pulsar panelDeConfiguracion inactivarMusica");
        Hacer("pulsar panelDeConfiguracion inactivarVisualizacionDelResultado");

        // The host is restarted between the changes and the checks. Music stopped, both labels
        // reading OFF and ver_resultado being off show that the choices are read back from
        // PlayerPrefs.
        Anfitrion.Reiniciar();
        Abrir("menuPrincipal");
        Hacer("pulsar panelDeConfiguracion mostrarPanelDeConfiguracion");

        Assert.False(audioControladorMenu.instance.musicaDeFondo.isPlaying);
        Assert.False(audioControladorMenu.instance.efectosDeSonido[0].isPlaying);
        Assert.Equal("OFF", Objeto("textoEstadoMusica").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("OFF", Objeto("textoEstadoSonidos").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("off", PlayerPrefs.GetString("ver_resultado"));
    }

    [Fact]
    public void CrearCuentaRechazaUnNombreCortoYLuegoLaCrea()
    {
        Abrir("menuPrincipal");
        // "Ana" has 3 characters, below the 7 to 40 range. "AnaMaria" has 8 and passes, even
        // though only the name is retyped and the e-mail and password fields keep their earlier
        // values.
        CrearCuenta("Ana", "crear@correo.com", "secreta123");
        Assert.Equal("El nombre debe tener entre 7 y 40 caracteres.", Texto("panelCrearCuenta"));

        Hacer("escribir inputNombre AnaMaria");
        Hacer("pulsar panelCrearCuenta validarDatos");
        Hacer("esperar 0.1");
        Assert.Equal("Cuenta de padre creada.", Texto("panelCrearCuenta"));
    }

    [Fact]
    public void IniciarSesionConContraseñaMalaYBuenaCerrarlaYVolverAEntrar()
    {
        Abrir("menuPrincipal");
        CrearCuenta("Luis Pérez", "sesion+tablas@correo.com", "secreta 123!");
        Hacer("pulsar panelCrearCuenta cerrarPanelCrearCuenta");

        // The account is the e-mail and password as typed: neither loses its '+', space or symbol.
        IniciarSesion("sesiontablas@correo.com", "secreta 123!");
        // Dropping the '+' gives an unknown e-mail, and a password differing in one character is
        // rejected, so both are matched exactly as typed.
        Assert.Equal("No hay ninguna cuenta con ese correo.", Texto("panelInicioDeSesion"));
        IniciarSesion("sesion+tablas@correo.com", "secreta123?");
        Assert.Equal("La contraseña es incorrecta.", Texto("panelInicioDeSesion"));
        IniciarSesion("sesion+tablas@correo.com", "secreta 123!");
        Assert.Equal("sesion+tablas@correo.com", PlayerPrefs.GetString("usuario"));

        // Closing the session from the settings panel, then logging in again.
        Hacer("pulsar panelInicioDeSesion cerrarPanelInicioSesion");
        // Opening the log-in panel while a session exists clears usuario; the second press opens
        // the panel again for the new log-in.
        Hacer("pulsar panelDeConfiguracion mostrarPanelInicioDeSesion");
        Assert.Equal("", PlayerPrefs.GetString("usuario"));
        Hacer("pulsar panelDeConfiguracion mostrarPanelInicioDeSesion");
        IniciarSesion("sesion+tablas@correo.com", "secreta 123!");
        Assert.Equal("activa", PlayerPrefs.GetString("estado_sesion"));
    }

    [Fact]
    public void ElCodigoDeActivacionPideCuentaYElServidorLoRechaza()
    {
        Abrir("menuPrincipal");
        Hacer("pulsar panelDeConfiguracion mostrarPanelDeConfiguracion");
        // With no usuario stored, the activation panel stays hidden and a message is shown
        // instead.
        Hacer("pulsar panelDeConfiguracion validarUsuarioRegistrado");
        Assert.False(Objeto("PanelActivarCodigo").activeSelf);
        Assert.Equal("Inicia sesión o crea una cuenta para activar el juego.", Texto("panelDeConfiguracion"));

        // Writing usuario directly to PlayerPrefs is enough to get past the account check.
        PlayerPrefs.SetString("usuario", "codigo@correo.com");
        Hacer("pulsar panelDeConfiguracion validarUsuarioRegistrado");
        Hacer("escribir inputCodigo ABC123");
        // The same method name on PanelActivarCodigo submits the typed code. A rejected code
        // leaves demo mode on.
        Hacer("pulsar PanelActivarCodigo validarUsuarioRegistrado");
        Hacer("esperar 0.1");
        Assert.Equal("El código no es válido.", Texto("PanelActivarCodigo"));
        Assert.Equal("si", PlayerPrefs.GetString("juego_en_modo_demo"));
    }

    [Fact]
    public void EnDemoSeJuegaLaTablaDel2YLaDel3DesbloqueadaPeroNoLaDel4()
    {
        // Only tables 2 and 3 are marked unlocked, so the T3 label is shown and the T4 label is
        // not.
        PlayerPrefs.SetInt("tablaDel2_desbloqueado", 1);
        PlayerPrefs.SetInt("tablaDel3_desbloqueado", 1);
        Abrir("escenaNiveles");
        Assert.True(Objeto("textoBotonT3Activo").activeSelf);
        Assert.False(Objeto("textoBotonT4Activo").activeSelf);

        Hacer("pulsar menuNiveles nivelAValidar tablaDel3");
        // After validating tablaDel3, a request for tablaDel4 leaves the player on the level menu
        // after the 0.8 wait.
        Hacer("pulsar menuNiveles CambiarEscena tablaDel4");
        Hacer("esperar 0.8");
        Assert.Equal("escenaNiveles", Escena);

        Hacer("pulsar menuNiveles nivelAValidar tablaDel2");
        Hacer("pulsar menuNiveles CambiarEscena tablaDel3");
        Hacer("esperar 0.8");
        Assert.Equal("tablaDel3", Escena);
    }

    [Fact]
    public void LaTablaDel2SeJuegaSinDesbloquear()
    {
        // No unlock key is set here, yet table 2 still loads.
        Abrir("escenaNiveles");
        Hacer("pulsar menuNiveles CambiarEscena tablaDel2");
        Hacer("esperar 0.8");
        Assert.Equal("tablaDel2", Escena);
    }

    [Fact]
    public void ElNivelDeRealidadAumentadaEnDemoEsSuDemo()
    {
        Abrir("escenaNiveles");
        // No wait is needed: the scene has already changed when the command returns.
        Hacer("pulsar menuNiveles cargarNivelAR_T2");
        Assert.Equal("ARtablaDel2Demo", Escena);
    }

    [Fact]
    public void ExplicacionYVideosAbrenSusEnlaces()
    {
        Abrir("escenaNiveles");
        // The video button panel is shown before its video buttons are pressed.
        string salida = Salida("pulsar menuNiveles AbrirUrlExplicacionJuegoRa", "pulsar menuNiveles mostrarPanelBotonesVideos",
            "pulsar menuNiveles AbrirUrlVideoCancionesT2", "pulsar menuNiveles AbrirUrlVideoCancionesT7");
        Assert.Contains("[abrir enlace] https://juegos.example/como-jugar-con-realidad-aumentada", salida);
        Assert.Contains("[abrir enlace] https://www.youtube.com/watch?v=VIDEO_ID_T2", salida);
        Assert.Contains("[abrir enlace] https://www.youtube.com/watch?v=VIDEO_ID_T7", salida);
    }

    [Fact]
    public void DelMenuDeNivelesSeVuelveAlPrincipal()
    {
        Abrir("escenaNiveles");
        Hacer("pulsar menuNiveles regresarAlMenuPrincipal");
        Hacer("esperar 0.8");
        Assert.Equal("menuPrincipal", Escena);
    }
}
