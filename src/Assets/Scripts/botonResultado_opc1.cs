/*
 * Checks the answer option a player picks from the answer panel against the product of the level's
 * current multiplicand and multiplier. It then updates coins, lives, hit and error counts, the
 * streak and on-screen feedback through the shared nivelControlador, uiControlador and audio
 * singletons. Start reads a builder-mode setting from PlayerPrefs, and the check runs only while
 * that setting is "no". After either outcome, marcarOperacionRealizada marks the answered
 * multiplier and enables its matching collider. Answering with multiplier 9 then tests whether 0
 * through 8 are all marked, and if so ends the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class botonResultado_opc1 : MonoBehaviour
{
    /// <summary>
    /// Holds "si" or "no" after Start. Any other string stored under the PlayerPrefs key is kept as
    /// it is, and validarResultadoSeleccionadoOpc1 then does nothing.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    #region singlenton
    /// <summary>
    /// Set in Awake, so with several buttons in a scene this points at the last one to wake.
    /// </summary>
    public static botonResultado_opc1 instance;
    #endregion

    public GameObject elementoPadre;
    public GameObject panelMostrarOpcionesDeRespuesta;
    public int valorAsignado1; //es el valor interno del boton

    public GameObject jugador;

    void Awake ()
    {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }
    
    /// <summary>
    /// The product is read from the controller before any feedback runs. The panel flag is cleared
    /// and the panel minimized for right and wrong answers alike. For example, with multiplicando 3
    /// and multiplicador 4, a button holding 12 takes the success path and any other value takes
    /// the error path.
    /// </summary>
    public void validarResultadoSeleccionadoOpc1 ()
    {
        if(juegoEnModoConstructor == "no")
        {
            int resultadoOperacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta = false;

            valorMultiplicador.instance.minimizarpanel();

            if(valorAsignado1 == resultadoOperacion)
            {
                aumentarPuntos();

                mostrarEfectoPorAcierto();

                registrarMetricasPorAciertos();

                aumentarCantidadAciertosSeguidos();

                nivelControlador.instance.mostrarIconoDeAcierto();

                nivelControlador.instance.StopCorrutinaAudioOperacion();
            }
            else
            {
                nivelControlador.instance.mostrarIconoDeError();

                // Passes the chosen wrong value on, so that script can act on this particular
                // option.
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

                restarPuntos();

                restarVidasJugador();

                mostrarEfectoPorFalla();

                registrarMetricasPorFalla();

                resetearCantidadAciertosSeguidos();

                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }

            // Runs after both branches, so a wrong answer also marks the current multiplier as
            // done.
            marcarOperacionRealizada();
        }
    }

    void aumentarPuntos ()
    {
        // Each correct answer adds a fixed 50 coins, and the counter text is refreshed right away
        // to match.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        // The flash spawns at this button's position and is destroyed 0.55 seconds later.
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f); //aparicion feedback visual

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos ++;
    }

    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos ++;

        // Turns the motivation flag on only when the streak reaches exactly 4, 7 or 9. Other
        // counts leave the flag as it was, and nothing here turns it off.
        switch(nivelControlador.instance.cantidadAciertosSeguidos)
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
        // Takes 10 coins but never goes below zero: 25 becomes 15, while 7 becomes 0.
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
        // The error effect lasts 0.27 seconds. The sound index depends on whether the active scene
        // is named "tablaDel2".
        Destroy(Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), 0.27f); //aparicion feedback visual - efecto forma icono falso

        if(SceneManager.GetActiveScene().name == "tablaDel2")
        {
            audioControlador.instance.reproducirEfectoDeSonido(22);
        }
        else
        {
            audioControlador.instance.reproducirEfectoDeSonido(13);
        }
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores ++;
    }

    void resetearCantidadAciertosSeguidos()
    {
        // Any wrong answer drops the streak to zero, so the 4, 7 and 9 thresholds must be reached
        // again from the start.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    public void validarSiEstaEnModoConstructor()
    {
        // With no stored key the mode falls back to "no", so answers are checked by default.
        if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if(juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }

            else if(juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            juegoEnModoConstructor = "no";
        }
    }

    public void marcarOperacionRealizada()
    {
        // Multipliers 0 to 8 each set their own flag and enable their collider. Multiplier 9
        // enables its collider and then runs the completion check. Any other value changes
        // nothing.
        if(nivelControlador.instance.multiplicador == 0)
        {
            nivelControlador.instance.multiplicoPor0 = true;

            controlColliderPor0.instance.activacionDelColliderX0();
        }
        else if(nivelControlador.instance.multiplicador == 1)
        {
            nivelControlador.instance.multiplicoPor1 = true;

            controlColliderPor1.instance.activacionDelColliderX1();
        }
        else if(nivelControlador.instance.multiplicador == 2)
        {
            nivelControlador.instance.multiplicoPor2 = true;

            controlColliderPor2.instance.activacionDelColliderX2();
        }
        else if(nivelControlador.instance.multiplicador == 3)
        {
            nivelControlador.instance.multiplicoPor3 = true;

            controlColliderPor3.instance.activacionDelColliderX3();
        }
        else if(nivelControlador.instance.multiplicador == 4)
        {
            nivelControlador.instance.multiplicoPor4 = true;

            controlColliderPor4.instance.activacionDelColliderX4();
        }
        else if(nivelControlador.instance.multiplicador == 5)
        {
            nivelControlador.instance.multiplicoPor5 = true;

            controlColliderPor5.instance.activacionDelColliderX5();
        }
        else if(nivelControlador.instance.multiplicador == 6)
        {
            nivelControlador.instance.multiplicoPor6 = true;

            controlColliderPor6.instance.activacionDelColliderX6();
        }
        else if(nivelControlador.instance.multiplicador == 7)
        {
            nivelControlador.instance.multiplicoPor7 = true;

            controlColliderPor7.instance.activacionDelColliderX7();
        }
        else if(nivelControlador.instance.multiplicador == 8)
        {
            nivelControlador.instance.multiplicoPor8 = true;

            controlColliderPor8.instance.activacionDelColliderX8();
        }
        else if(nivelControlador.instance.multiplicador == 9)
        {
            controlColliderPor9.instance.activacionDelColliderX9();

            validarFinalizacionDelNivel();
        }
    }

    void validarFinalizacionDelNivel()
    {
        // Needs the flags for 0 through 8 all true. This check is reached only from the multiplier
        // 9 branch, so the level ends when 9 is answered after the other eight.
        if(nivelControlador.instance.multiplicoPor0 == true && nivelControlador.instance.multiplicoPor1 == true && nivelControlador.instance.multiplicoPor2 == true &&
        nivelControlador.instance.multiplicoPor3 == true && nivelControlador.instance.multiplicoPor4 == true && nivelControlador.instance.multiplicoPor5 == true &&
        nivelControlador.instance.multiplicoPor6 == true && nivelControlador.instance.multiplicoPor7 == true && nivelControlador.instance.multiplicoPor8 == true)
        {
            nivelControlador.instance.terminarNivel();
        }
    }
}
