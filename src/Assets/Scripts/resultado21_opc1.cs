using UnityEngine;

/// <summary>
/// Answer slot whose value is written by resultado21. When the player touches it, the value is
/// checked against the current product.
/// </summary>
public class resultado21_opc1 : MonoBehaviour
{
    public string juegoEnModoConstructor = "no";
    /// <summary>
    /// Assigned in Awake, before any Start, so resultado21 can write valorAsignado1 during its own
    /// Start. If several copies exist, the last to wake wins.
    /// </summary>
    public static resultado21_opc1 instance;
    public GameObject elementoPadre;
    public int valorAsignado1;

    void Awake()
    { // inicio de método Awake.
        instance = this;
    } //fin del metodo Awake.

    void Start()
    { // inicio de método Start.
        validarSiEstaEnModoConstructor();
    } // fin de método Start.

    void OnTriggerEnter2D(Collider2D other)
    { // inicio de método OnTriggerEnter2D.
        // Answering works only when the saved mode is exactly "no". Any other text, including an
        // unexpected one, turns it off.
        if (juegoEnModoConstructor == "no")
        { // inicio de if(juegoEnModoConstructor == "no")
            if (other.tag == "jugador")
            { // inicio de if(other.tag == "jugador")
                // Computed when the trigger fires, before siguienteOperacion changes the factors.
                // For example, 3 and 8 give 24.
                int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if (valorAsignado1 == respuestaCorrecta)
                { // inicio de if(valorAsignado1 == respuestaCorrecta)
                    // Rewards first, then next operation: the 50 coins and the hit count belong to
                    // the operation just answered.
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                } //fin de if(valorAsignado1 == respuestaCorrecta)
                else
                { // inicio de else respuesta incorrecta.
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // Gets the wrong value the player touched, not the correct product.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                } // fin de else respuesta incorrecta.
            } // fin de if(other.tag == "jugador")
        } // fin de if(juegoEnModoConstructor == "no")
    } // fin de método OnTriggerEnter2D.

    void aumentarPuntos()
    { // inicio de método aumentarPuntos.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    } // fin de método aumentarPuntos.

    void mostrarEfectoPorAcierto()
    { // inicio de método mostrarEfectoPorAcierto.
        elementoPadre.SetActive(false);
        GameObject explosionAcierto = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The effect copy lasts 0.55 seconds. The failure effect below lasts 0.27.
        Destroy(explosionAcierto, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14); //Reproducir efecto de sonido
    } // fin de método mostrarEfectoPorAcierto.

    void registrarMetricasPorAciertos()
    { // inicio de método registrarMetricasPorAciertos.
        nivelControlador.instance.aciertos++;
    } // fin de método registrarMetricasPorAciertos.

    private void siguienteOperacion()
    { // inicio de método siguienteOperacion.
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    } // fin de método siguienteOperacion.

    private void aumentarCantidadAciertosSeguidos()
    { // inicio de método aumentarCantidadAciertosSeguidos.
        nivelControlador.instance.cantidadAciertosSeguidos++;

        //switch statement
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        { // inicio de switch(nivelControlador.instance.cantidadAciertosSeguidos).
            // The motivation flag is set only when the streak reaches exactly 4, 7 or 9. It is
            // never cleared here.
            case 4:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        } // fin de switch(nivelControlador.instance.cantidadAciertosSeguidos).
    } // fin de método aumentarCantidadAciertosSeguidos.

    void restarPuntos()
    { // inicio de método restarPuntos.
        // The deduction is limited by the balance: 12 becomes 2, and 4 becomes 0 instead of going
        // negative.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        { // inicio de if(nivelControlador.instance.monedasRecolectadas >= 10)
            nivelControlador.instance.monedasRecolectadas -= 10;
        } // fin de if(nivelControlador.instance.monedasRecolectadas >= 10)
        else
        { // inicio de else if las monedasRecolectadas son menores a 10.
            nivelControlador.instance.monedasRecolectadas = 0;
        } // fin de else if las monedasRecolectadas son menores a 10.
        uiControlador.instance.actualizarContadorMonedasUI();
    } // fin de método restarPuntos.

    void restarVidasJugador()
    { // inicio de método restarVidasJugador.
        jugadorControlVidas.instance.restarVidasAlJugador();
    } // fin de método restarVidasJugador.

    void mostrarEfectoPorFalla()
    { // inicio de método mostrarEfectoPorFalla.
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if (valorAsignado1 == respuestaCorrecta)
        { // inicio de if(valorAsignado1 == respuestaCorrecta).
            elementoPadre.SetActive(false);
        } // fin de if(valorAsignado1 == respuestaCorrecta).

        GameObject explosionPorFalla = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosionPorFalla, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13); //Reproducir efecto de sonido
    } // fin de método mostrarEfectoPorFalla.

    void registrarMetricasPorFalla()
    { // inicio de método registrarMetricasPorFalla.
        nivelControlador.instance.errores++;
    } // fin de método registrarMetricasPorFalla.

    void resetearCantidadAciertosSeguidos()
    { // inicio de método resetearCantidadAciertosSeguidos.
        // Any wrong answer restarts the streak, so the next hit counts as 1.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    } // fin de método resetearCantidadAciertosSeguidos.

    public void validarSiEstaEnModoConstructor()
    { // inicio de método validarSiEstaEnModoConstructor.
        // Without the key, normal play is assumed. A saved value is kept exactly as read, whatever
        // it is.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        { // inicio de if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si")
            { // inicio de  if(juegoEnModoConstructor == "si")
                juegoEnModoConstructor = "si";
            } // fin de  if(juegoEnModoConstructor == "si")
            else
            { // inicio de else if(juegoEnModoConstructor == "no")
                if (juegoEnModoConstructor == "no")
                { // inicio de if (juegoEnModoConstructor == "no")
                    juegoEnModoConstructor = "no";
                } // fin de if (juegoEnModoConstructor == "no")
            } // fin de else if(juegoEnModoConstructor == "no")
        } // fin de if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
        else
        { // inicio de else.
            juegoEnModoConstructor = "no";
        } // fin de else.
    } // fin de método validarSiEstaEnModoConstructor.
} // fin de la clase resultado21_opc1
