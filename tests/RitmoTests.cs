using UnityEngine;
using Xunit;

// The rhythm game answered by voice (escena_principal) and its summary (escenaResumenNivel).
public class RitmoTests : Juego
{
    // After the 3-2-1 count an operation lasts 16 beats at 128 bpm: the microphone listens from
    // beat 4 (about 7.5 s after the start for the first one) and the answer is scored at beat 12.
    const float Escucha = 8f, Valida = 12f, Operacion = 16 * 60f / 128f;

    /// <summary>
    /// Time.time keeps running across scene loads, so this is reset after a reload.
    /// </summary>
    float inicio;

    void Responder(int operacion, string dicho)
    {
        // Both waits are absolute: operation 2 is spoken at 8 + 2 x 7.5 = 23 s and asserted after
        // 27 s.
        Anfitrion.Esperar(inicio + Escucha + operacion * Operacion - Time.time);
        Hacer("decir " + dicho);
        Anfitrion.Esperar(inicio + Valida + operacion * Operacion - Time.time);
    }

    static string PuntosYVidas() { return Texto("textPuntaje") + "/" + Texto("textVidas"); }

    static string Texto(string nombre) { return Objeto(nombre).GetComponent<TMPro.TextMeshProUGUI>().text; }
    static string Imagen(string nombre) { return Objeto(nombre).GetComponent<SpriteRenderer>().sprite.name; }

    [Fact]
    public void RespuestasDichasSumanDiezORestanCincoYUnaVida()
    {
        Abrir("escena_principal");

        Responder(0, "cero");
        Assert.Equal("10/3", PuntosYVidas());
        Assert.Equal("imagenPrefabNumero2 x imagenPrefabNumero0 = imagenPrefabNumero0",
            Imagen("multiplicando(Clone)") + " x " + Imagen("multiplicador(Clone)") + " = " + Imagen("resultado(Clone)"));
        // 2 x 1 is 2, so five costs 5 points and a life: 10 becomes 5, 3 lives become 2.
        Responder(1, "cinco");   // 2 x 1
        Assert.Equal("5/2", PuntosYVidas());
        Responder(2, "hola");    // a word the script does not know is a miss
        Assert.Equal("0/1", PuntosYVidas());
    }

    [Fact]
    public void PerderLaUltimaVidaMuestraElResumenYReleerVuelveAJugar()
    {
        Abrir("escena_principal");
        // With one life the third answer, a miss, ends the level.
        Objeto("controlador").GetComponent<script_controlador>().vidas = 1;

        Responder(0, "cero");
        Responder(1, "dos");
        Responder(2, "hola");

        Assert.Equal("escenaResumenNivel", Escena);   // percentages of the three operations played
        // 10 + 10 - 5 = 15 points; 2 of 3 right is 67%, 1 of 3 is 33%.
        Assert.Equal("2 2 - 67% 1 - 33% 15", Texto("tablaJugada") + " " + Texto("textAciertos") + " " + Texto("textFallas") + " " + Texto("textPuntos"));

        Hacer("pulsar resumen ReleerEscena escena_principal");
        Assert.Equal("escena_principal", Escena);
        inicio = Time.time;
        Responder(0, "cero");
        Responder(1, "dos");
        Assert.Equal("20/3", PuntosYVidas());
    }
}
