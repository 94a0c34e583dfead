/*
 * Handles a second answer option with the same flow as the first. On a trigger hit by a "jugador"
 * object outside builder mode, it checks valorAsignado2 against multiplicando times multiplicador.
 * A match rewards the player and advances the operation, and a mismatch penalises coins, lives and
 * the streak. resultado30 sets valorAsignado2 through the static instance assigned in Awake, so
 * Awake must run before resultado30's Start.
 */
using UnityEngine;

public class resultado30_opc2 : MonoBehaviour
{
    public static resultado30_opc2 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Written by resultado30 when this option is slot 1. It can hold the correct value or a wrong
    /// one.
    /// </summary>
    public int valorAsignado2;
    /// <summary>
    /// Any value other than "no" makes OnTriggerEnter2D ignore contacts. Start reloads it from
    /// PlayerPrefs.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            // Recomputed on every touch, so a hit counts as correct only against the operation
            // currently shown.
            int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            if (valorAsignado2 == respuestaCorrecta)
            {
                aumentarPuntos();
                // Hides the option and spawns a flash effect that is destroyed after 0.55 seconds.
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }
            else
            {
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
        }
    }

    void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        var pulverizarNumero = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(pulverizarNumero, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = nivelControlador.instance.cantidadAciertosSeguidos + 1;

        // The motivation flag is raised at consecutive-hit counts 4, 7 and 9 only. For example, a
        // fifth hit in a row sets nothing.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        }
    }

    void restarPuntos()
    {
        // The penalty is 10 coins, with a floor of zero. For example, 30 becomes 20 and 4 becomes
        // 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

       
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // The option is hidden only when its value equals the current product. A wrong option
        // therefore stays in place while the explosion plays for 0.27 seconds.
        if (valorAsignado2 == respuestaCorrecta)
        {
            elementoPadre.SetActive(false);
        }

        var pulverizarNumero = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(pulverizarNumero, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    public void validarSiEstaEnModoConstructor()
    {
        // A missing key means normal play. Values other than "si" or "no" pass through unchanged
        // and, because the trigger only checks for "no", they also block the trigger.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            juegoEnModoConstructor = "no";
        }
    }
}
