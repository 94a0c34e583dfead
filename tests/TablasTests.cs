/*
 * Plays the table levels as a player would. It finds the answer options of the current operation,
 * picks the right or a wrong one by the value each option's script holds, touches it, and checks
 * the counters, panels, sounds, scene changes and PlayerPrefs the level writes. Option values are
 * read by reflection, from the first public field whose name starts with valorAsignado, and are
 * compared with nivelControlador.instance.resultado. Every touch is followed by one frame, so the
 * level's response is visible before the asserts.
 */
using Ejemplo;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The table levels and their sounds, played as a player does.
public class TablasTests : Juego
{
    static string Texto(string nombre) { return Objeto(nombre).GetComponent<TMP_Text>().text; }
    static bool Suena(string fuente) { return Objeto(fuente).GetComponent<AudioSource>().isPlaying; }

    // The value an answer option holds (valorAsignado1..3 of its resultadoN_opcM script).
    static int Valor(GameObject opcion)
    {
        // Single requires each option to carry exactly one MonoBehaviour, and throws otherwise.
        var script = opcion.GetComponents<MonoBehaviour>().Single();
        return (int)script.GetType().GetFields().First(f => f.Name.StartsWith("valorAsignado")).GetValue(script);
    }

    // The options of the current operation's group, the right one and a wrong one.
    static GameObject[] Opciones()
    {
        var nivel = nivelControlador.instance;
        // The group name uses the product; for example, 2 x 3 looks up "opcionesresultado6", and
        // its first three children are the options.
        var grupo = Objeto("opcionesresultado" + nivel.multiplicando * nivel.multiplicador);
        return Enumerable.Range(0, 3).Select(i => grupo.transform.GetChild(i).gameObject).ToArray();
    }
    /// <summary>
    /// Single also asserts that exactly one option holds the right value.
    /// </summary>
    static GameObject Correcta() { return Opciones().Single(o => Valor(o) == nivelControlador.instance.resultado); }
    static GameObject Errada() { return Opciones().First(o => Valor(o) != nivelControlador.instance.resultado); }
    /// <summary>
    /// The extra frame lets the touch take effect before the test reads any state.
    /// </summary>
    static void Tocar(GameObject o) { Anfitrion.Tocar(Comandos.Jugador(), o); Anfitrion.Fotograma(); }

    [Fact]
    public void TablaDel2BienResueltaTerminaEnElResumenYDesbloqueaLaTablaDel3()
    {
        Abrir("tablaDel2");
        // There are ten questions, with multipliers 0 to 9 and 50 coins per right answer, so the
        // counter reads 50 after the first and 500 after the last.
        for (int m = 0; m <= 9; m++)
        {
            Assert.Equal(m.ToString(), Texto("textMultiplicador"));
            Tocar(Correcta());
            Assert.Equal(((m + 1) * 50).ToString(), Texto("textMonedas"));
        }
        Hacer("esperar 5");

        Assert.Equal("resumenNivel", Escena);
        Assert.Equal("Resumen Tabla del 2", Texto("textTituloPanelResumen"));
        Assert.Equal("10 DE 10 - 100%", Texto("textCantidadAciertos"));
        Assert.Equal("500", Texto("textMonedas"));
        Assert.Equal(1, PlayerPrefs.GetInt("tablaDel2_desbloqueado"));
        Assert.True(Objeto("btnSiguiente").activeSelf);
    }

    [Fact]
    public void RespuestaErradaQuitaVidaYMonedasEliminaElGrupoYContinuar()
    {
        Abrir("tablaDel2");
        Tocar(Correcta());
        // The second question is 2 x 1. A wrong answer leaves 2 lives and 40 coins, and removes
        // that question's group, opcionesresultado2.
        Tocar(Errada()); // 2 x 1
        Hacer("esperar 0.1");

        Assert.Equal("2", Texto("textVidas"));
        Assert.Equal("40", Texto("textMonedas"));
        Assert.Null(GameObject.Find("opcionesresultado2"));
        Assert.True(Objeto("panelErrorDeRespuesta").activeSelf);
        Assert.Equal("2 1 2", Texto("textErrorMultiplicando") + " " + Texto("textErrorMultiplicador") + " " + Texto("textErrorResultado"));
        Assert.True(Suena("efecto22"));
        Assert.False(Suena("musicaDeFondo"));

        // Continuing hides the panel, moves to multiplier 2, frees the player and restarts the
        // music.
        Hacer("pulsar nivelControlador continuarJuegoDespuesDeError");
        Assert.False(Objeto("panelErrorDeRespuesta").activeSelf);
        Assert.Equal("2", Texto("textMultiplicador"));
        Assert.False(jugadorControlador.instance.detenerMovimiento);
        Assert.True(Suena("musicaDeFondo"));
    }

    [Fact]
    public void ElJugadorCaminaConLasFlechasYRebotaCuandoElEsqueletoLoAtaca()
    {
        Abrir("tablaDel2");
        Transform jugador = Comandos.Jugador().transform;

        // Holding RightArrow for one second covers about 5 units, and LeftArrow brings the player
        // back near 0.
        Hacer("tecla RightArrow 1");
        Assert.InRange(jugador.position.x, 4.5f, 5.5f);   // 5 units a second
        Hacer("tecla LeftArrow 1");
        Assert.InRange(jugador.position.x, -0.5f, 0.5f);

        Hacer("tocar ataqueEsqueleto");
        Hacer("esperar 1");
        // Abs is used because the bounce is checked by distance from the start, whichever side the
        // player is thrown to.
        Assert.InRange(System.Math.Abs(jugador.position.x), 2f, 3f);   // thrown aside while the bounce lasts

        float x = jugador.position.x;   // the touch screen's right button
        Hacer("pulsar jugador moverJugadorParalaDerecha");
        Hacer("esperar 1");
        Hacer("pulsar jugador noMoverJugador");
        Assert.InRange(jugador.position.x - x, 4.5f, 5.5f);
    }

    [Fact]
    public void MonedaGemaYCorazonCuentan()
    {
        Abrir("tablaDel3");
        Hacer("tocar moneda");
        Hacer("tocar gema");
        Hacer("tocar corazon");
        // Expected results: one coin, ten gems, and lives raised to 4.
        Assert.Equal("1 10 4", Texto("textMonedas") + " " + Texto("textGemas") + " " + Texto("textVidas"));
    }

    [Fact]
    public void SinVidasReapareceEnElUltimoPuntoDeControl()
    {
        Abrir("tablaDel2");
        // After checkpoint 2, the respawn point is (100, 1, 0). A single particle clone shows that
        // touching the death zone again while dying counts as no second death.
        Hacer("tocar checkPoint2");
        Hacer("tocar zonaDeMuerte");
        Assert.True(Objeto("textoGameOver").activeSelf);
        Hacer("esperar 1");
        Hacer("tocar zonaDeMuerte");   // touched again while dying: one death only
        Hacer("esperar 4");
        Assert.Single(Anfitrion.Objetos(), g => g.name == "particulasMuereJugador(Clone)");

        Assert.Equal(new Vector3(100, 1, 0), Comandos.Jugador().transform.position);
        Assert.Equal("3", Texto("textVidas"));
        Assert.False(Objeto("textoGameOver").activeSelf);
    }

    [Fact]
    public void PausaDetieneYReanudaElJuegoYLaMusica()
    {
        Abrir("tablaDel2");
        Hacer("pulsar menuPausa pausarDesPausar");
        // Pausing sets timeScale to 0 and stops the music; the second press restores 1 and plays
        // the music again.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Objeto("panelDepausa").activeSelf);
        Assert.False(Suena("musicaDeFondo"));

        Hacer("pulsar menuPausa pausarDesPausar");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Suena("musicaDeFondo"));
    }

    [Fact]
    public void ReintentarEnElResumenVuelveAlNivel()
    {
        PlayerPrefs.SetString("ver_resultado", "off");
        Abrir("tablaDel2");
        // Every answer is wrong, each followed by continuing. The summary shows 0 of 10 and hides
        // the next-level button.
        for (int m = 0; m <= 9; m++) { Tocar(Errada()); Hacer("pulsar nivelControlador continuarJuegoDespuesDeError"); }
        Hacer("esperar 5");
        Assert.Equal("0 DE 10 - 0%", Texto("textCantidadAciertos"));
        Assert.False(Objeto("btnSiguiente").activeSelf);
        Assert.Equal(100, Objeto("jugador").GetComponent<Animator>().parametros["pasoARealizar"]); // a failure step

        Hacer("pulsar resumenNivel reIntentarNivel");
        Hacer("esperar 1");
        Assert.Equal("tablaDel2", Escena);
    }

    [Fact]
    public void AlTerminarElNivelElVigilanteDeLaTablaDel3SeQuedaQuieto()
    {
        Abrir("tablaDel3");
        for (int m = 0; m <= 9; m++) Tocar(Correcta());
        Hacer("esperar 3.2"); // it reaches the patrol point it was walking to
        float x = enemigoControlador2_2.instance.transform.position.x;
        Hacer("esperar 1");
        // The enemy's Update returns early once nivelControlador reports the level finished, which
        // is what keeps x unchanged for the extra second.
        Assert.Equal(x, enemigoControlador2_2.instance.transform.position.x);
    }

    // Each table played three times, touching the first, second and third option of every group:
    // every resultadoN and resultadoN_opcM script answers right or wrong and the x9 one ends the level.
    [Fact]
    public void CadaTablaSeJuegaConTodasSusOpciones()
    {
        // This runs 8 tables times 3 passes, 24 plays in all. Pass k always touches option index k
        // of every group.
        for (int tabla = 2; tabla <= 9; tabla++)
            for (int k = 0; k < 3; k++)
            {
                Abrir("tablaDel" + tabla);
                int aciertos = 0;
                for (int m = 0; m <= 9; m++)
                {
                    Assert.Equal(tabla * m, nivelControlador.instance.resultado);
                    GameObject[] opciones = Opciones();
                    Assert.Single(opciones, o => Valor(o) == tabla * m);
                    bool bien = Valor(opciones[k]) == tabla * m;
                    aciertos += bien ? 1 : 0;
                    Tocar(opciones[k]);
                    // Only a wrong answer opens the error panel, so continuing is done only then.
                    if (!bien) Hacer("pulsar nivelControlador continuarJuegoDespuesDeError");
                }
                Hacer("esperar 5");
                Assert.Equal("resumenNivel", Escena);
                Assert.Equal(tabla, PlayerPrefs.GetInt("titulo_resumen"));
                // Right and wrong answers always add up to 10; for example, 3 right gives "3 7".
                Assert.Equal(aciertos + " " + (10 - aciertos), PlayerPrefs.GetInt("aciertos") + " " + PlayerPrefs.GetInt("errores"));
            }
    }

    [Fact]
    public void SonidosYMusicaSuenanSegunLaConfiguracion()
    {
        Abrir("tablaDel4");
        Assert.True(Suena("musicaDeFondo"));
        Tocar(Correcta());
        // In table 4, a right answer plays efecto14 and a wrong one plays efecto13.
        Assert.True(Suena("efecto14"));
        Tocar(Errada());
        Assert.True(Suena("efecto13"));

        // With sounds off, no effect source plays, and the music still resumes after the error.
        PlayerPrefs.SetString("estado_sonidos", "off");
        Abrir("tablaDel4");
        Tocar(Correcta());
        Tocar(Errada());
        Hacer("pulsar nivelControlador continuarJuegoDespuesDeError");
        Assert.DoesNotContain(audioControlador.instance.efectosDeSonido, a => a.isPlaying);
        Assert.True(Suena("musicaDeFondo"));

        PlayerPrefs.SetString("estado_sonidos", "on");
        PlayerPrefs.SetString("estado_musica", "off");
        Abrir("tablaDel4");
        Tocar(Correcta());
        // With music off, pausing and resuming does not start it, while the right-answer effect is
        // still playing.
        Hacer("pulsar menuPausa pausarDesPausar");
        Hacer("pulsar menuPausa pausarDesPausar");
        Assert.True(Suena("efecto14"));
        Assert.False(Suena("musicaDeFondo"));
    }
}
