/*
 * Handles the player touching the option in slot 1. On contact with an object tagged "jugador", it
 * checks valorAsignado2, written by resultado36 when that class places a value in slot 1, against
 * nivelControlador's multiplicando times multiplicador. A correct touch gives coins, plays the hit
 * effect, records a hit, moves to the next operation and grows the streak. A wrong touch shows the
 * error panel, takes coins and a life, records an error and clears the streak. Awake publishes the
 * static instance, and Start loads the builder-mode setting that can disable the trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado36_opc2 : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each Awake, so this refers to the last slot-1 option loaded.
    /// </summary>
    public static resultado36_opc2 instance;

    public GameObject elementoPadre;

    /// <summary>
    /// Only the exact string "no" lets OnTriggerEnter2D act.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    public int valorAsignado2;

    // Start is called before the first frame update

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                // Recomputed on each touch from nivelControlador, so the comparison follows the
                // current operation.
                int a = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado2 == a)
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else
                {
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // Passes along the value the player wrongly touched.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }

                // Checked after every accepted touch, right or wrong.
                validarFinalizacionDelNivel();
            }
        }
    }


    void aumentarPuntos()
    {
        //--- Aumentar las puntos del jugador.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);

        GameObject particulasDestruirPanel = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The flash object lives for 0.55 seconds.
        Destroy(particulasDestruirPanel, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    void siguienteOperacion()
    {
        //--- Ir a la siguiente operacion.
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // The motivation flag is raised at streaks of 4, 7 and 9. It is not reset in this class.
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
        // The deduction stops at zero. Example: 30 coins drop to 20, while 4 coins drop to 0.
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
        //--- Restar una vida al jugador.
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        int a = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado2 == a)
        {
            elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion object lives for 0.27 seconds.
        Destroy(explosion, 0.27f);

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

    void validarFinalizacionDelNivel()
    {
        //---Nombre de la escena actual.
        string escenaActual = SceneManager.GetActiveScene().name;

        // In the scene named "tablaDel4" the level ends after any touch, whatever the result.
        if (escenaActual == "tablaDel4")
        {
            //--- Terminar el nivel.
            nivelControlador.instance.terminarNivel();
        }
    }

    public void validarSiEstaEnModoConstructor()
    {
        // Without the key, the mode becomes "no" and the trigger stays active. A stored value
        // other than "si" or "no" is kept unchanged, which also leaves the trigger off.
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
