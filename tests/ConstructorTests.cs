using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Ejemplo;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level constructor: a level named in the level menu is built, saved (file and cloud), listed,
// played, edited and deleted; shared levels are listed and played; demo mode limits it.
public class ConstructorTests : Juego
{
    readonly string correo = "ana" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@correo.example";

    public ConstructorTests()
    {
        PlayerPrefs.SetString("usuario", correo);
        PlayerPrefs.SetString("estado_sesion", "activa");
        PlayerPrefs.SetString("juego_en_modo_demo", "si");
    }

    // The level menu in constructor mode: table 2, a name, continue; then the pieces and the save panel.
    string ConstruirYGuardar(string nombre, params string[] piezas)
    {
        // The constructor flag is set before escenaNiveles opens.
        PlayerPrefs.SetString("juego_en_modo_constructor", "si");
        Abrir("escenaNiveles");
        Hacer("pulsar menuNiveles guardarNumeroDeLaTabla 2");
        Hacer("pulsar menuNiveles CambiarEscena tablaDel2");
        Hacer("escribir inputConstructorNombreNivel " + nombre);
        Hacer("pulsar menuNiveles constructorContinuar");
        // The assertion that follows needs the scene switch to have happened within this wait.
        Hacer("esperar 0.1");
        Assert.Equal("constructorDeNiveles", Escena);
        foreach (string p in piezas) Hacer("colocar " + p);
        Guardar();
        // The game adds a table prefix and a suffix to the typed name, e.g. T2-miPrimerNivel-…, so
        // the real name is read back here.
        return PlayerPrefs.GetString("constructor_nombre_del_nivel");
    }

    static void Guardar(bool compartir = false)
    {
        Hacer("pulsar LevelManager mostrarPanelOpcionesDeGuardado");
        if (compartir) Hacer("elegir sliderVisibilidadNivel 1");
        // Saving twice under the same name replaces the level: guardar-nivel removes any entry
        // with the same address and name before adding the new one.
        Hacer("pulsar LevelManager validarSiHayRegistroDeUnNombreParaGuardarElNivel");
        Hacer("esperar 0.1");
    }

    static readonly string[] nivelCompleto = Enumerable.Range(0, 10).Select(n => "multiplicarPor" + n + " " + (3 * n) + " 1")
        .Concat(new[] { "cPlataforma1 0 0", "canvasOpcionesDeResultado 0 5" }).ToArray();

    // The menu's list of own (or shared) levels: opens it and answers the names listed.
    static List<string> Listar(bool compartidos = false)
    {
        Abrir("escenaNiveles");
        Hacer(compartidos ? "pulsar menuNiveles constructorAbrirPanelMostrarNivelesCompartidos" : "pulsar menuNiveles constructorAbrirPanelMostrarNivelesCreados");
        Hacer("esperar 0.1");
        // Each name is the text of the "nombreNivel" child of a cloned level button.
        return Botones().Select(b => b.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text).ToList();
    }

    /// <summary>
    /// activeInHierarchy leaves out buttons that are hidden with their panel.
    /// </summary>
    static IEnumerable<Button> Botones() { return Anfitrion.Objetos().Where(g => g.name == "botonNivel(Clone)" && g.activeInHierarchy).Select(g => g.GetComponent<Button>()); }

    static void Elegir(string nombre)
    {
        // First throws when no listed button carries the name, so Listar must run before this.
        Botones().First(b => b.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text == nombre).onClick.Invoke();
    }

    string[] EnElServidor(string ruta, string correoUsuario)
    {
        using var http = new HttpClient();
        var r = http.PostAsync(Servidor + "/scripts/sam/" + ruta, new FormUrlEncodedContent(new Dictionary<string, string> { ["correoUsuario"] = correoUsuario })).Result;
        return JObject.Parse(r.Content.ReadAsStringAsync().Result)["niveles"].Select(n => (string)n["nombre"]).ToArray();
    }

    /// <summary>
    /// Shared levels that have been played are stored under the "compartidos" subfolder.
    /// </summary>
    static string Archivo(string nombre, string carpeta = "") { return Path.Combine(Application.persistentDataPath, carpeta, nombre + ".json"); }

    // The player touches pillar N and presses the button that holds multiplicando x N.
    static void Responder(int n)
    {
        // The wait lets the result panel scale up before an answer is pressed.
        Hacer("tocar multiplicarPor" + n + "(Clone)");
        Hacer("esperar 0.6");
        Contestar(n);
    }

    static void Contestar(int n)
    {
        // The three buttons are tried in order, and the third is pressed without checking its
        // value. For example, with multiplicando 2 and n = 4, the button holding 8 is pressed.
        int correcto = nivelControlador.instance.multiplicando * n;
        if (botonResultado_opc1.instance.valorAsignado1 == correcto) Hacer("pulsar botonOpcionResultado0 validarResultadoSeleccionadoOpc1");
        else if (botonResultado_opc2.instance.valorAsignado2 == correcto) Hacer("pulsar botonOpcionResultado1 validarResultadoSeleccionadoOpc2");
        else Hacer("pulsar botonOpcionResultado2 validarResultadoSeleccionadoOpc3");
    }

    /// <summary>
    /// The panel's scale is one while it is shown and zero once it is hidden, as the tests assert.
    /// </summary>
    static Vector3 EscalaDelPanel() { return Objeto("panelOpcionesDeResultado").GetComponent<RectTransform>().localScale; }

    [Fact]
    public void UnNivelNombradoEnElMenuSeConstruyeYSeGuardaEnElArchivoYEnLaNube()
    {
        string nombre = ConstruirYGuardar("miPrimerNivel", "cPlataforma1 0 0", "multiplicarPor2 4 1");

        Assert.StartsWith("T2-miPrimerNivel-", nombre);
        Assert.Equal("Nivel guardado local y en la nube.", LevelManager.instance.textoNotificaciones.text);
        Assert.Contains("\"multiplicarPor2\"", File.ReadAllText(Archivo(nombre)));
        Assert.Contains(nombre, EnElServidor("get-niveles-propios.php", correo));
    }

    [Fact]
    public void UnNivelSinNombreLlegaALaNubeConElNombreAleatorioDeSuArchivo()
    {
        // The name is emptied and the constructor opened directly, skipping the menu, so the game
        // must choose the name itself.
        PlayerPrefs.SetString("juego_en_modo_constructor", "si");
        PlayerPrefs.SetString("constructor_nombre_del_nivel", "");
        Abrir("constructorDeNiveles");
        Hacer("colocar cPlataforma1 0 0");
        Guardar();

        string nombre = LevelManager.instance.nombreConElQueSeGuardaElNuevoNivel;
        Assert.True(File.Exists(Archivo(nombre)));
        Assert.Equal(new[] { nombre }, EnElServidor("get-niveles-propios.php", correo));
    }

    [Fact]
    public void LosNivelesPropiosSinArchivoLocalSeDescarganDelServidorYSeListan()
    {
        string nombre = ConstruirYGuardar("nivelEnLaNube", "cPlataforma1 1 2");
        // Without the local file, listing must download the level and write the file again.
        File.Delete(Archivo(nombre));

        Assert.Contains(nombre, Listar());
        Assert.Contains("\"cPlataforma1\"", File.ReadAllText(Archivo(nombre)));
    }

    [Fact]
    public void JugarElNivelAbreLosPuentesYMultiplicarPor9AlFinalLoTermina()
    {
        string nombre = ConstruirYGuardar("nivelParaJugar", nivelCompleto);
        Listar();
        Elegir(nombre);
        Hacer("pulsar menuNiveles jugarNivelConstruido");
        Hacer("esperar 0.1");
        Assert.False(Objeto("multiplicarPor3(Clone)").transform.Find("puente").gameObject.activeSelf);

        Hacer("tocar multiplicarPor3(Clone)");
        Hacer("esperar 0.6");
        Assert.Equal(Vector3.one, EscalaDelPanel());
        Assert.True(Objeto("multiplicarPor3(Clone)").transform.Find("puente").gameObject.activeSelf);
        Assert.Equal("3", uiControlador.instance.textMultiplicador.text);

        Contestar(3);
        // Pillar 3 was answered above, so these nine complete the ten. Answering 9 last ends the
        // level.
        foreach (int n in new[] { 0, 1, 2, 4, 5, 6, 7, 8, 9 }) Responder(n);
        Assert.Equal(Vector3.zero, EscalaDelPanel());
        Assert.Equal(10, nivelControlador.instance.aciertos);
        Assert.True(nivelControlador.instance.finalizoElNivel);
        Assert.True(uiControlador.instance.textoNivelCompletado.activeSelf);
    }

    [Fact]
    public void MultiplicarPor9AntesQueLosDemasNoTerminaElNivel()
    {
        string nombre = ConstruirYGuardar("nivelNueveAntes", nivelCompleto);
        Listar();
        Elegir(nombre);
        Hacer("pulsar menuNiveles jugarNivelConstruido");
        Hacer("esperar 0.1");

        // Answering 9 after answering only 0 must leave the level unfinished.
        Responder(0);
        Responder(9);

        Assert.False(nivelControlador.instance.finalizoElNivel);
        Assert.False(uiControlador.instance.textoNivelCompletado.activeSelf);
    }

    [Fact]
    public void EditarUnNivelYGuardarloDeNuevoActualizaElArchivoYLaNube()
    {
        string nombre = ConstruirYGuardar("nivelParaEditar", "cPlataforma1 0 0");
        Listar();
        Elegir(nombre);
        Hacer("pulsar menuNiveles editarNivelConstruido");
        Hacer("esperar 0.1");
        Assert.NotNull(Objeto("cPlataforma1(Clone)"));
        Hacer("colocar cDecoracion1 5 2");
        Guardar();

        string archivo = File.ReadAllText(Archivo(nombre));
        Assert.Contains("\"cPlataforma1\"", archivo);
        Assert.Contains("\"cDecoracion1\"", archivo);
        // The file is deleted and then listed again, so the re-downloaded copy shows that the
        // server holds the edited level.
        File.Delete(Archivo(nombre));
        Listar();
        Assert.Contains("\"cDecoracion1\"", File.ReadAllText(Archivo(nombre)));
    }

    [Fact]
    public void EliminarUnNivelLoQuitaDeLaListaYDelServidor()
    {
        string nombre = ConstruirYGuardar("nivelParaBorrar", "cPlataforma1 0 0");
        Listar();
        Elegir(nombre);
        // Confirmation comes before deletion.
        Hacer("pulsar menuNiveles confirmarEliminacionDeLNivelConstruido");
        Hacer("pulsar menuNiveles eliminarNivelConstruido");
        Hacer("esperar 0.1");

        Assert.DoesNotContain(nombre, Botones().Select(b => b.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text));
        Assert.False(File.Exists(Archivo(nombre)));
        Assert.DoesNotContain(nombre, EnElServidor("get-niveles-propios.php", correo));
    }

    [Fact]
    public void UnNivelCompartidoEnElServidorSeListaYSeJuega()
    {
        string nombre = "T2-compartido-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // Pillar 4 is placed at x = 2 and the canvas at x = 0, both at y = 1, written as the level
        // file's "objects" array.
        string objetos = string.Join(",", new[] { ("multiplicarPor4", 2), ("canvasOpcionesDeResultado", 0) }.Select(p => "{\"prefabName\":\"" + p.Item1 + "\",\"position\":{\"x\":" + p.Item2 + ",\"y\":1}}"));
        using (var http = new HttpClient())
            http.PostAsync(Servidor + "/scripts/guardar-nivel.php", new StringContent("{\"jsonNivel\":{\"timestampAlmacenadoLocalmente\":\"2025-01-01 00:00:00\",\"objects\":[" + objetos +
                "]},\"correoUsuario\":\"otro@correo.example\",\"nombreNivel\":\"" + nombre + "\",\"visualizacionDelNivel\":\"publico\",\"dateTimeDelJugador\":\"2025-01-01 00:00:00\",\"numeroDeTablaHaConstruir\":\"2\"}", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        PlayerPrefs.SetInt("numero_de_tabla_a_construir", 2);

        Assert.Contains(nombre, Listar(compartidos: true));
        Elegir(nombre);
        Hacer("pulsar menuNiveles jugarNivelConstruido");
        Hacer("esperar 0.1");
        Responder(4);

        // Playing a shared level leaves a copy in the "compartidos" folder.
        Assert.True(File.Exists(Archivo(nombre, "compartidos")));
        Assert.Equal(1, nivelControlador.instance.aciertos);
        Assert.Equal("50", uiControlador.instance.textMonedas.text);
    }

    [Fact]
    public void ElDeslizadorDeVisibilidadDecideSiElNivelGuardadoSeComparte()
    {
        string nombre = ConstruirYGuardar("nivelCompartido", "cPlataforma1 0 0");
        // The first save left the slider untouched, so the level is not shared yet.
        Assert.DoesNotContain(nombre, EnElServidor("get-niveles-compartidos.php", "otro@correo.example"));

        Guardar(compartir: true);
        Assert.Contains(nombre, EnElServidor("get-niveles-compartidos.php", "otro@correo.example"));
    }

    [Fact]
    public void UnNivelNuevoTrasVerLosCompartidosSeGuardaYSeListaComoPropio()
    {
        // The shared panel is opened and closed before building, to show that saving afterwards
        // still counts the level as the user's own.
        Listar(compartidos: true);
        Hacer("pulsar menuNiveles constructorCerrarPanelMostrarNivelesCompartidos");
        string nombre = ConstruirYGuardar("nivelTrasCompartidos", "cPlataforma1 0 0");

        Assert.True(File.Exists(Archivo(nombre)));
        Assert.Contains(nombre, Listar());
    }

    [Fact]
    public void EnModoDemoSoloSeConstruyeLaTablaDel2ConLaPaletaLimitada()
    {
        PlayerPrefs.SetString("juego_en_modo_constructor", "si");
        Abrir("escenaNiveles");
        // In demo mode, table 3 leaves the name panel closed, while table 2 in ConstruirYGuardar
        // still builds.
        Hacer("pulsar menuNiveles guardarNumeroDeLaTabla 3");
        Hacer("pulsar menuNiveles CambiarEscena tablaDel3");
        Assert.False(Objeto("panelConstructorNombreNivel").activeSelf);

        ConstruirYGuardar("nivelDemo");
        // The enemy scroll view is activated before counting. GetComponentsInChildren(true) also
        // takes inactive buttons, so only their interactable flag separates allowed assets from
        // locked ones.
        Hacer("pulsar LevelManager activarScrollViewEnemigos");
        Button[] suelos = LevelManager.instance.contentScrollSuelos.GetComponentsInChildren<Button>(true);
        Button[] enemigos = LevelManager.instance.contentScrollEnemigos.GetComponentsInChildren<Button>(true);
        Assert.Equal(16, suelos.Count(b => b.interactable));
        Assert.Equal(2, enemigos.Count(b => b.interactable));
        Assert.Equal("Modo DEMO, los activos están limitados", LevelManager.instance.textoTablaHaConstruir.text);
    }
}
