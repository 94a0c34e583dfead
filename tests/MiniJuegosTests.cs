using System.Linq;
using System.Net.Http;
using System.Text.Json;
using TMPro;
using UnityEngine;
using Xunit;

// The three mini-games that follow a level of tablaDel2: played to the end, totals shown and
// posted, and Siguiente back to the level menu.
public class MiniJuegosTests : Juego
{
    // What a finished level of tablaDel2 leaves (nivelControlador.nivelTerminado).
    static void TablaDel2Jugada(int monedas)
    {
        // titulo_resumen 2 is what shows up as the "tabla" field of the stored totals.
        PlayerPrefs.SetInt("titulo_resumen", 2);
        PlayerPrefs.SetInt("monedas", monedas);
    }

    static string Texto(string nombre) { return Objeto(nombre).GetComponent<TextMeshProUGUI>().text; }

    // The product an operation button shows ("2 X 7"), and the result button that does (or does not) show it.
    static int Producto(int operacion)
    {
        // Splitting on " X " turns "2 X 7" into 2 and 7, giving 14; any other text format makes
        // int.Parse throw.
        string[] p = Texto("textoBotonOperacion" + operacion).Split(" X ");
        return int.Parse(p[0]) * int.Parse(p[1]);
    }
    static int Resultado(int producto, bool bien)
    {
        // The comparison with bien returns the first of buttons 1 to 5 that shows the product when
        // bien is true, or the first that does not when it is false; First throws if no button
        // qualifies.
        return Enumerable.Range(1, 5).First(j => (Texto("textoBotonResultado" + j) == producto.ToString()) == bien);
    }

    // Whether the statement shown ("2 X 7 = 16") is true.
    static bool EnunciadoCierto()
    {
        // "2 X 7 = 16" splits into 2, 7 and 16, and since 14 differs from 16 the result is false.
        string[] p = Texto("textoOperacionAvalidar").Split(new[] { " X ", " = " }, System.StringSplitOptions.None);
        return int.Parse(p[0]) * int.Parse(p[1]) == int.Parse(p[2]);
    }

    // The last statistics row the server stand-in stored for that mini-game.
    static JsonElement Estadistica(string juego)
    {
        string json = new HttpClient().GetStringAsync(Servidor + "/scripts/sam/set-estadisticas-nivel.php").Result;
        // Last picks the newest row for that game; rows without nombreNivelJugado are skipped
        // instead of throwing.
        return JsonDocument.Parse(json).RootElement.EnumerateArray().Last(f => f.TryGetProperty("nombreNivelJugado", out var n) && n.GetString() == juego);
    }
    static string[] Totales(JsonElement fila)
    {
        // The field order matches the expected arrays in the tests: tabla, hits, misses,
        // operations, score.
        return new[] { "tabla", "aciertos", "fallas", "operacionesTotales", "puntaje" }.Select(c => fila.GetProperty(c).GetString()).ToArray();
    }

    [Fact]
    public void ParejasUnFalloQuedaYCincoAciertosDesaparecenMuestranYEnvianLosTotales()
    {
        TablaDel2Jugada(300);
        Abrir("miniJparejasImagen");

        Hacer("pulsar miniJParejasImagenes clickBotonOperacion1");
        // A deliberate miss comes first, and the operation button must stay on screen after it.
        Hacer("pulsar miniJParejasImagenes clickBotonRespuesta" + Resultado(Producto(1), false));
        Hacer("esperar 0.6");
        Assert.True(Objeto("botonOperacion1").activeSelf);
        for (int i = 1; i <= 5; i++)
        {
            Hacer("pulsar miniJParejasImagenes clickBotonOperacion" + i);
            Hacer("pulsar miniJParejasImagenes clickBotonRespuesta" + Resultado(Producto(i), true));
            Hacer("esperar 0.6");
            Assert.False(Objeto("botonOperacion" + i).activeSelf);
        }

        Assert.Equal(new[] { "5", "1" }, new[] { Texto("textoAciertos"), Texto("textoErrores") });
        // The expected score fits 100 coins a hit and 20 off per miss: 300 + 5 × 100 − 20 = 780.
        Assert.Equal(new[] { "2", "5", "1", "5", "780" }, Totales(Estadistica("Mini Juego Parejas")));
        Assert.True(Objeto("botonSiguiente").activeSelf);
        Hacer("pulsar miniJParejasImagenes seleccionarNuevoNivel");
        Assert.Equal("escenaNiveles", Escena);
        Assert.Equal(780, PlayerPrefs.GetInt("monedas"));   // the coins are kept
    }

    [Fact]
    public void ContraRelojCuentaCadaRespuestaRenuevaLasOperacionesYAlAcabarElTiempoMuestraYEnviaLosTotales()
    {
        TablaDel2Jugada(300);
        Abrir("miniJContraReloj");

        Hacer("pulsar miniJParejasContraReloj clickBotonOperacion1");
        Hacer("pulsar miniJParejasContraReloj clickBotonRespuesta" + Resultado(Producto(1), false));
        // Against the clock, a miss hides the button at once and it comes back within 0.6 s.
        Assert.False(Objeto("botonOperacion1").activeSelf);
        Hacer("esperar 0.6");
        Assert.True(Objeto("botonOperacion1").activeSelf);
        Hacer("pulsar miniJParejasContraReloj clickBotonOperacion2");
        Hacer("pulsar miniJParejasContraReloj clickBotonRespuesta" + Resultado(Producto(2), true));
        Hacer("esperar 0.6");
        Assert.True(Objeto("botonOperacion2").activeSelf && Objeto("textoTemporizador").activeSelf);

        // A 30 s wait runs out the timer, which hides both the timer and the operations.
        Hacer("esperar 30");
        Assert.False(Objeto("textoTemporizador").activeSelf || Objeto("botonOperacion1").activeSelf);
        Assert.Equal(new[] { "1", "1" }, new[] { Texto("textoAciertos"), Texto("textoErrores") });
        // Two answers were given, so operationsTotales is 2, and the score is 300 + 100 − 20 =
        // 380.
        Assert.Equal(new[] { "2", "1", "1", "2", "380" }, Totales(Estadistica("Mini Juego Contra Reloj")));
        Hacer("pulsar miniJParejasContraReloj seleccionarNuevoNivel");
        Assert.Equal("escenaNiveles", Escena);
        Assert.Equal(380, PlayerPrefs.GetInt("monedas"));   // the coins are kept
    }

    [Fact]
    public void VerdaderoFalsoCincoEnunciadosUnoMalContestadoMuestraYEnviaLosTotales()
    {
        TablaDel2Jugada(300);
        Abrir("miniJverdaderoFalso");

        for (int i = 0; i < 5; i++)
        {
            // On the first statement (i = 0) the answer is the opposite of the truth, and on the
            // other four it matches, giving 4 hits and 1 miss: 300 + 400 − 20 = 680.
            Hacer("pulsar miniJverdaderoFalso validarRespuestaElegidaComo" + (EnunciadoCierto() == (i > 0) ? "Verdadera" : "Falsa"));
        }

        Assert.False(Objeto("textoOperacionAvalidar").activeSelf || Objeto("barra5").activeSelf);
        Assert.Equal(new[] { "4", "1" }, new[] { Texto("textoAciertos"), Texto("textoErrores") });
        Assert.Equal(new[] { "2", "4", "1", "5", "680" }, Totales(Estadistica("Mini Juego Verdadero Falso")));
        Assert.True(Objeto("botonSiguiente").activeSelf);
        Hacer("pulsar miniJverdaderoFalso seleccionarNuevoNivel");
        Assert.Equal("escenaNiveles", Escena);
        Assert.Equal(680, PlayerPrefs.GetInt("monedas"));   // the coins are kept
    }

    // A second pair answered within the half second: both pairs come back.
    [Fact]
    public void ContraRelojDosParejasSeguidasVuelvenAmbas()
    {
        TablaDel2Jugada(300);
        Abrir("miniJContraReloj");
        for (int i = 1; i <= 2; i++)
        {
            Hacer("pulsar miniJParejasContraReloj clickBotonOperacion" + i);
            // No wait falls between the two pairs, so the second answer comes inside the first
            // pair's half second.
            Hacer("pulsar miniJParejasContraReloj clickBotonRespuesta" + Resultado(Producto(i), true));
        }
        Hacer("esperar 0.6");
        Assert.True(Objeto("botonOperacion1").activeSelf && Objeto("botonOperacion2").activeSelf);
    }

    // A miss with fewer than 20 coins leaves none, never a negative score.
    [Fact]
    public void UnFalloConMenosDeVeinteMonedasDejaElPuntajeEnCero()
    {
        TablaDel2Jugada(10);
        Abrir("miniJverdaderoFalso");

        for (int i = 0; i < 5; i++)
        {
            // Every answer here is wrong, which is 5 misses starting from only 10 coins.
            Hacer("pulsar miniJverdaderoFalso validarRespuestaElegidaComo" + (EnunciadoCierto() ? "Falsa" : "Verdadera"));
        }

        // The score floors at "0" rather than going to 10 − 5 × 20.
        Assert.Equal(new[] { "2", "0", "5", "5", "0" }, Totales(Estadistica("Mini Juego Verdadero Falso")));
    }
}
