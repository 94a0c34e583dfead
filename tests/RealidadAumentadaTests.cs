using System.Net.Http;
using Ejemplo;
using TMPro;
using UnityEngine;
using Xunit;

// The augmented-reality level of the table of 2: numbers walked into, answers spoken to the error panel.
public class RealidadAumentadaTests : Juego
{
    static string Texto(string nombre) { return Objeto(nombre).GetComponent<TextMeshProUGUI>().text; }
    /// <summary>
    /// activeInHierarchy is used so that an object counts as hidden when a parent panel is off,
    /// even if its own flag is set.
    /// </summary>
    static bool Activo(string nombre) { return Objeto(nombre).activeInHierarchy; }

    // Walks into a wrong number and waits until the panel's microphone listens.
    static void FallarYEscuchar(string numero)
    {
        Hacer("tocar " + numero);
        // Three seconds pass before the microphone is expected to be listening.
        Hacer("esperar 3");
        Assert.True(Activo("imagenMicrofono"));
    }

    [Fact]
    public void TocarElNumeroCorrectoSumaYAvanzaYElErradoQuitaElCorrectoUnaVidaYMonedas()
    {
        Abrir("ARtablaDel2");

        // 2 × 0 = 0 is the first operation; answering it gives 50 coins and moves the multiplier
        // to 1.
        Hacer("tocar numero0RA");
        Assert.Equal("50", Texto("textMonedas"));
        Assert.Equal("1", Texto("textMultiplicador"));
        Assert.False(Activo("numero0RA"));

        // The expected answer to 2 × 1 is 2, so 4 is wrong: 10 coins and one of 3 lives are lost.
        Hacer("tocar numero4RA");
        Assert.Equal("40", Texto("textMonedas"));
        Assert.Equal("2", Texto("textVidas"));
        // The correct number, numero2RA, is destroyed along with the miss, so GameObject.Find
        // returns null.
        Assert.Null(GameObject.Find("numero2RA"));
        Assert.True(Activo("panelErrorDeRespuesta"));
        Assert.Equal("1", Texto("textErrorMultiplicador"));
        Hacer("esperar 3");
        Assert.True(Activo("contenedorTxtConteoRegresivoRespuesta"));
        Assert.Equal("5", Texto("textConteoRegresivoRespuesta"));
    }

    [Fact]
    public void LaRespuestaDichaMuestraElIconoQueCorrespondeYLaOperacionCorrectaSiFalla()
    {
        Abrir("ARtablaDel2");
        Hacer("tocar numero0RA");
        FallarYEscuchar("numero4RA");

        // "dos" is the right answer to 2 × 1, so the success icon shows.
        Hacer("decir dos");
        Assert.True(Activo("imagenIconoAcierto"));
        Assert.False(Activo("imagenIconoFallo"));
        Assert.True(Activo("btnContinuar"));

        Hacer("pulsar nivelControladorRA continuarJuegoDespuesDeError");
        // The next operation is 2 × 2 = 4, and touching 6 misses it.
        FallarYEscuchar("numero6RA");
        Hacer("decir siete");
        Assert.True(Activo("imagenIconoFallo"));
        Assert.Equal("2 X 2 = 4", Texto("textRespuestaCorrecta"));
        // A second spoken answer does not replace the first: the 7 heard before is still shown.
        Hacer("decir cuatro");
        Assert.Equal("7", Texto("textErrorResultado"));
    }

    [Fact]
    public void ConvertirTextoReconocidoEntiendePalabrasYCifras()
    {
        Abrir("ARtablaDel2");
        var nivel = nivelControladorRA.instance;
        // Each pair is the spoken text and the digits expected: trailing punctuation and capitals
        // are ignored, digits pass through, compound words are read, and an unknown word shows
        // "?".
        foreach (var (dicho, visto) in new[] { ("Doce.", "12"), ("12", "12"), ("treinta y seis", "36"), ("cero", "0"), ("mil", "?") })
        {
            // The method is called by name with the text, bypassing speech, and a frame is run
            // before each read.
            Anfitrion.Llamar(nivel, "convertirTextoReconocido", dicho);
            Anfitrion.Fotograma();
            Assert.Equal(visto, Texto("textErrorResultado"));
        }
    }

    [Fact]
    public void ContinuarCierraElPanelYPasaALaSiguienteOperacion()
    {
        Abrir("ARtablaDel2");
        // At the first operation, 2 × 0, the correct number is 0, so touching 2 misses it.
        FallarYEscuchar("numero2RA");
        Hacer("decir cero");

        Hacer("pulsar nivelControladorRA continuarJuegoDespuesDeError");

        Assert.False(Activo("panelErrorDeRespuesta"));
        // The multiplier moving to 1 shows that continuing skips to 2 × 1 and frees the player to
        // move.
        Assert.Equal("1", Texto("textMultiplicador"));
        Assert.False(jugadorControladorRA.instance.detenerMovimiento);
    }

    [Fact]
    public void MonedasGemasYCorazonesSeRecogenUnaVez()
    {
        Abrir("ARtablaDel2");

        Hacer("tocar monedaRA");
        Hacer("tocar gemaRA");
        Hacer("tocar corazonRA");

        // Starting from 0 coins and 3 lives, one coin gives 1, one gem gives 10, and one heart
        // raises lives to 4.
        Assert.Equal("1", Texto("textMonedas"));
        Assert.Equal("10", Texto("textGemas"));
        Assert.Equal("4", Texto("textVidas"));
        Assert.Null(GameObject.Find("monedaRA"));
    }

    [Fact]
    public void LaZonaDeMuerteAcabaLasVidasYElJugadorReapareceEnElInicio()
    {
        Abrir("ARtablaDel2");
        Vector3 inicio = Comandos.Jugador().transform.position;
        // The player is moved away from the start first, so that the respawn shows up as a change
        // in x.
        Comandos.Jugador().transform.position = new Vector3(5, -3, 0);

        Hacer("tocar zonaDeMuerteRA");
        Assert.Equal("0", Texto("textVidas"));
        Assert.True(Activo("textoGameOver"));

        // Six seconds is enough for the game-over state to end, lives to reset to 3 and the player
        // to return.
        Hacer("esperar 6");
        Assert.Equal("3", Texto("textVidas"));
        Assert.False(Activo("textoGameOver"));
        Assert.Equal(inicio.x, jugadorControladorRA.instance.transform.position.x);
    }

    [Fact]
    public void EnLaDemoLaZonaDeMuerteDevuelveAlJugadorAlInicio()
    {
        Abrir("ARtablaDel2Demo");
        Vector3 inicio = Comandos.Jugador().transform.position;
        Comandos.Jugador().transform.position = new Vector3(5, -3, 0);

        Hacer("tocar zonaDeMuerteRADemo");

        Assert.Equal(inicio.x, Comandos.Jugador().transform.position.x);
        // In the demo scene the death zone costs no life.
        Assert.Equal("3", Texto("textVidas"));
    }

    [Fact]
    public void ElNivelTerminaGuardaLasCifrasConLasVidasTraidasEnviaEstadisticasYCargaElResumen()
    {
        PlayerPrefs.SetString("usuario", "ra@prueba.com");
        // Five lives carried in from PlayerPrefs replace the default 3.
        PlayerPrefs.SetInt("vidas", 5);
        Abrir("ARtablaDel2");
        Assert.Equal("5", Texto("textVidas"));

        foreach (int n in new[] { 0, 2, 4, 6, 8, 10 }) Hacer("tocar numero" + n + "RA");
        // After 2 × 0 to 2 × 5 are answered right, 2 × 6 = 12 is missed by touching 14.
        FallarYEscuchar("numero14RA");
        Hacer("decir doce");
        Hacer("pulsar nivelControladorRA continuarJuegoDespuesDeError");
        // After continuing, the level goes on at 2 × 7, so 14, 16 and 18 complete it: 9 right and
        // 1 wrong.
        foreach (int n in new[] { 14, 16, 18 }) Hacer("tocar numero" + n + "RA");
        Assert.True(Activo("textoNivelCompletado"));
        Hacer("esperar 6");

        Assert.Equal("resumenNivel", Escena);
        // One miss takes the 5 lives down to 4.
        Assert.Equal(4, PlayerPrefs.GetInt("vidas"));
        Assert.Equal(9, PlayerPrefs.GetInt("aciertos"));
        Assert.Equal(1, PlayerPrefs.GetInt("errores"));
        Assert.Equal(1, PlayerPrefs.GetInt("ARtablaDel2_desbloqueado"));
        // The level statistics are read from a different path than the mini-games use.
        string filas = new HttpClient().GetStringAsync(Servidor + "/scripts/set-estadisticas-nivel.php").Result;
        Assert.Contains("\"correo\":\"ra@prueba.com\",\"aciertos\":\"9\",\"fallas\":\"1\"", filas);
    }
}
