/*
 * Drives the level scenes through text commands and checks how enemies, hazards and helpers
 * behave: a flying enemy that patrols and shoots, snowballs that freeze enemies into ice blocks
 * that later thaw, stomp attacks, the boss with its activator, music and force field, and a moving
 * platform. Each test opens a scene, acts with Hacer, waits simulated time with "esperar", and
 * then reads object state, lives and positions. Every test starts from a fresh game built by the
 * Juego base class, and its Dispose fails the test if the host recorded any exception.
 */
using Ejemplo;
using UnityEngine;
using Xunit;

// The enemies, hazards and helpers of the levels, played in the table scenes.
public class EnemigosTests : Juego
{
    [Fact]
    public void UnEnemigoPatrullaYElDisparoDeSuArmaLeQuitaUnaVidaAlJugador()
    {
        Abrir("tablaDel2");
        // The enemy is captured before the wait so that the later x reading compares the same
        // object.
        var volador = cEnemigo1Volador.instance;
        float x = volador.transform.position.x;

        Hacer("esperar 2");

        Assert.NotEqual(x, volador.transform.position.x);
        Assert.False(volador.caminaParaLaDerecha); // passed its right limit and turned
        int vidas = jugadorControlVidas.instance.vidasActuales;
        // The life count is read just before the bullet touch, so the expected drop is exactly
        // one.
        Hacer("tocar balacEnemigo1Volador(Clone)");
        Assert.Equal(vidas - 1, jugadorControlVidas.instance.vidasActuales);
    }

    [Fact]
    public void LaBolaDeNieveCongelaAlEnemigoQueSeDescongelaPasadoSuTiempo()
    {
        Abrir("tablaDel2");
        Hacer("tecla Space");
        // The touch names the clone created by Space, so the throw must come first.
        Hacer("tocar bolaDeNieve(Clone) cEnemigo1Volador");

        Assert.False(Objeto("cEnemigo1Volador_grupo").activeSelf);
        // The frozen state shows two ways: the enemy group goes inactive and a block tagged
        // BloqueDeHieloEnemigo1 appears in its place.
        Assert.NotNull(GameObject.FindGameObjectWithTag("BloqueDeHieloEnemigo1"));

        // Three seconds is long enough for the block to thaw, which brings the group back and
        // removes the block.
        Hacer("esperar 3");

        Assert.True(Objeto("cEnemigo1Volador_grupo").activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("BloqueDeHieloEnemigo1"));
    }

    [Fact]
    public void LaBolaDeNieveSaleHaciaDondeMiraElJugador()
    {
        Abrir("tablaDel2");
        // Holding LeftArrow for 0.1 s turns the player left, so after 0.5 s the ball is expected
        // more than 3 units to the player's left.
        Hacer("tecla LeftArrow 0.1");
        Hacer("tecla Space");

        Hacer("esperar 0.5");

        Assert.True(Objeto("bolaDeNieve(Clone)").transform.position.x < Comandos.Jugador().transform.position.x - 3);
    }

    [Fact]
    public void UnBloqueDeHieloQueCaeEnLaZonaDeMuerteNoDevuelveAlEnemigo()
    {
        Abrir("tablaDel2");
        Hacer("tecla Space");
        Hacer("tocar bolaDeNieve(Clone) cEnemigo1Volador");
        // The block is found by tag rather than by name, so the contact is made directly through
        // Anfitrion.Tocar instead of a command.
        Anfitrion.Tocar(GameObject.FindGameObjectWithTag("BloqueDeHieloEnemigo1"), Objeto("zonaDeMuerte"));

        Hacer("esperar 3");

        // The wait is as long as the one that thaws the enemy in the earlier test, yet here the
        // group must stay off.
        Assert.False(Objeto("cEnemigo1Volador_grupo").activeSelf);
    }

    [Fact]
    public void AtacarAUnEnemigoDesdeArribaLoQuitaYHaceRebotarAlJugador()
    {
        Abrir("tablaDel2");

        Hacer("tocar enemigoEsqueleto zonaAtaqueJugador");
        Hacer("esperar 0.5");

        Assert.False(Objeto("enemigoEsqueleto_grupo").activeSelf);
        Assert.True(Comandos.Jugador().transform.position.y > 3);   // the stomp bounces the player up
    }

    [Fact]
    public void LlegarAlActivadorTraeAlJefeYSuMusica()
    {
        Abrir("tablaDel9");
        Assert.False(Objeto("enemigoFinal_grupo").activeSelf);

        Hacer("tocar activarEnemigoFinal");

        Assert.True(Objeto("enemigoFinal_grupo").activeSelf);
        Assert.True(audioControlador.instance.musicaEnemigoFinal.isPlaying);
        Assert.False(audioControlador.instance.musicaDeFondo.isPlaying);
    }

    [Fact]
    public void ElJefeSoloPierdeVidasCuandoLasBolasDeNieveRompenSuCampoDeFuerzaYCaeConCincoAtaques()
    {
        Abrir("tablaDel7");   // the boss of tablaDel7..9
        Hacer("tocar activarEnemigoFinal");
        // While the force field is up, this attack must leave all 5 lives.
        Hacer("tocar enemigoFinal zonaAtaqueJugador");
        Assert.Equal(5, enemigoFinal.instance.vidasActuales);

        for (int i = 0; i < 3; i++)
        {
            // Each pass throws a ball and lets it hit campoDeFuerza; three hits are expected to
            // take the field down.
            Hacer("tecla Space");
            Hacer("tocar campoDeFuerza bolaDeNieve(Clone)");
            Hacer("esperar 2"); // the snowball's life
        }
        // With the field gone, this first attack takes 5 lives to 4, and the four that follow make
        // five in all and remove the boss.
        Hacer("tocar enemigoFinal zonaAtaqueJugador");

        Assert.False(Objeto("campoDeFuerza").activeSelf);
        Assert.Equal(4, enemigoFinal.instance.vidasActuales);
        for (int i = 0; i < 4; i++) Hacer("tocar enemigoFinal zonaAtaqueJugador");
        Assert.False(Objeto("enemigoFinal_grupo").activeSelf);
    }

    [Fact]
    public void UnaPlataformaMovilLlevaAlJugadorMientrasEstaEncima()
    {
        Abrir("tablaDel2");
        Transform jugador = Comandos.Jugador().transform;
        // Touching the platform puts the player on it; x is read only after that, so the drift
        // measured is the platform's alone.
        Hacer("tocar plataforma");
        float x = jugador.position.x;

        Hacer("esperar 1");

        Assert.InRange(jugador.position.x - x, 1.9f, 2.1f); // 2 units a second
        // salir: true ends the contact, after which a further second must leave x exactly
        // unchanged.
        Anfitrion.Tocar(jugador.gameObject, Objeto("plataforma"), salir: true);
        x = jugador.position.x;
        Hacer("esperar 1");
        Assert.Equal(x, jugador.position.x);
    }
}
