/*
 * Scores the player touching one answer option. When an object tagged "jugador" enters the
 * trigger, the option's number is compared with multiplicando times multiplicador taken from the
 * shared nivelControlador. A match adds 50 coins, hides the option, counts a hit, moves on to the
 * next operation and grows the streak. A mismatch costs 10 coins (never going below zero), one
 * life and the whole streak, and counts an error. Contacts are scored only while the builder-mode
 * setting read in Start is "no".
 */
using UnityEngine;

public class resultado64_opc2 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. If several objects carry this component, whichever wakes last is the one
    /// kept here.
    /// </summary>
    public static resultado64_opc2 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Counts as correct when it equals the current product, e.g. 24 when the operation is 6 times
    /// 4.
    /// </summary>
    public int valorAsignado2;

    public string juegoEnModoConstructor = "no";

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
        // Any other value, including an unexpected string read from PlayerPrefs, leaves the option
        // unresponsive to the player.
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado2 == resultado)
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
    }

    void aumentarPuntos()
    {
        // Each hit adds a flat 50 coins, then the on-screen counter is redrawn so it matches the
        // new total.
        nivelControlador.instance.monedasRecolectadas += 50;

        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);

        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The flash copy removes itself 0.55 seconds after it spawns.
        Destroy(destello, .55f);


        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos += 1;
    }

    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos += 1;

        // The motivation flag is raised only at streaks of exactly 4, 7 and 9. A streak of 5, 8 or
        // 10 changes nothing, and the flag is never cleared here.
        switch(nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case (4):
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                }
                break;
            case (7):
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                }
                break;
            case (9):
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                }
                break;
        }
    }

    void restarPuntos()
    {
        // Floors the total at zero: 25 coins become 15, while 7 coins become 0.
        if(nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas -= 10;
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
        int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado2 == resultado)
        {
            //Lo geneial aquí es impedir la reproducción de está explosión caundo el número sea correcto, 
            //pero como el juego ya está terminada dejaré esto de esta manera (será un efecto extra).
            elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosion, .27f);

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1;
    }

    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    /// <summary>
    /// Loads the saved builder-mode flag and falls back to "no" when the key is absent. A stored
    /// value that is neither "si" nor "no" is kept as read, so OnTriggerEnter2D then ignores every
    /// contact.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {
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
