/*
 * Handles the player touching the first answer choice. On entering the trigger, its number is
 * checked against the product of multiplicando and multiplicador on the shared nivelControlador. A
 * correct value gives coins, a flash, a hit count, the next operation and a longer streak. A wrong
 * value gives the error panel, a coin and life penalty, an explosion, an error count and a reset
 * streak. The value is written from outside through the static instance, as resultado42 does, and
 * a PlayerPrefs flag read in Start can turn all contact handling off.
 */
using UnityEngine;

public class resultado42_opc1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so resultado42 can write valorAsignado1 from its Start.
    /// </summary>
    public static resultado42_opc1 instance;

    public GameObject elementoPadre;

    /// <summary>
    /// Number this option shows. It is written by resultado42 through instance before any contact.
    /// </summary>
    public int valorAsignado1;

    //------------------------------------- Respuesta de la operación matemática ----------------------------//
    public string juegoEnModoConstructor = "no";
    //-------------------------------------------------------------------------------------------------------//

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        //------------------------------------- Respuesta de la operación matemática ----------------------------//
        validarSiEstaEnModoConstructor();
        //-------------------------------------------------------------------------------------------------------//
    }

    //---------------------------------------------------------------------------
    void OnTriggerEnter2D(Collider2D other)
    {
        //------------------------------------- Respuesta de la operación matemática ----------------------------//
        if (juegoEnModoConstructor == "no")
        {
            // Only the collider tagged "jugador" triggers an answer. Other objects pass through
            // without effect.
            if (other.tag == "jugador")
            {
                // Taken fresh on each contact from the level controller's current factors. For
                // example, 4 and 9 give 36.
                int _respuestaCorrecta = (nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador);

                if (valorAsignado1 == _respuestaCorrecta)
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    // Only a correct answer advances the operation. A wrong one keeps the same
                    // multiplication in play.
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else if (valorAsignado1 != _respuestaCorrecta)
                {
                    //------ Pestaña informativa del error
                    nivelControlador.instance.mostrarPanelRespuestaErrada();

                    //------ Eliminar la respuesta correcta después de tocar una respuestaIncorrecta
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();

                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }
            }
        }
        //-------------------------------------------------------------------------------------------------------//
    }
    //--------------------------------------------------------------------------

    private void aumentarPuntos()
	{
        // Adds a flat 50 coins per correct answer, then updates the counter on screen.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
	{
        // Deactivates the parent element, while the flash appears where this option stood.
        elementoPadre.SetActive(false);
        GameObject efectoFX = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The flash object is destroyed 0.55 seconds after it is spawned.
        Destroy(efectoFX, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos += 1;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos += 1;
        // The motivation flag is raised only when the streak reaches exactly 4, 7 or 9. It is
        // never cleared here.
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

    private void restarPuntos()
    {
        // Coins drop by 10 with a floor of zero. For example, 60 becomes 50, and 4 becomes 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    private void mostrarEfectoPorFalla()
    {
        int _respuestaCorrecta = (nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador);
        if (valorAsignado1 == _respuestaCorrecta)
        {
            elementoPadre.SetActive(false);
        }
        // The explosion is removed after 0.27 seconds, and sound 13 marks the miss.
        GameObject explosion2 = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosion2, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        // Any wrong answer restarts the streak count from zero.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    //------------------------------------- Respuesta de la operación matemática ----------------------------//
    public void validarSiEstaEnModoConstructor()
    {
        // A missing key leaves the option active with "no". A stored "si" disables contact
        // handling.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // The stored text is copied as it is. A value other than "si" or "no" also blocks
            // contacts, because the trigger runs only on "no".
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
    //-------------------------------------------------------------------------------------------------------//
}
