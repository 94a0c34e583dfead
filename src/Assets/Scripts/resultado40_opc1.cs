/*
 * Handles the player touching the first answer option. It compares the number the option holds
 * with nivelControlador's multiplicando times multiplicador and applies either a reward or a
 * penalty. Awake registers the static instance that resultado40 writes valorAsignado1 through;
 * Start reads the constructor-mode setting, and trigger contacts count only while it is "no". A
 * match adds 50 coins, hides the option, plays a spark and a sound, counts the success, requests
 * the next operation and extends the streak. A mismatch passes the value to
 * eliminarNumeroRespuestaCorrecta, takes 10 coins, calls the lives controller, plays an explosion,
 * counts the error and resets the streak.
 */
using UnityEngine;

public class resultado40_opc1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if several of these exist, the last one to wake is the one others reach.
    /// </summary>
    public static resultado40_opc1 instance;
    public string juegoEnModoConstructor = "no";

    public GameObject elementoPadre;
    /// <summary>
    /// Written by resultado40 in its Start and compared with the live product on contact.
    /// </summary>
    public int valorAsignado1;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Contacts from colliders not tagged "jugador" are ignored, and so is every contact while
        // the setting holds anything but "no".
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            // The product is read at the moment of contact, so it reflects whatever operation
            // nivelControlador holds then.
            int valorMultiplicacion_1 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            if (valorAsignado1 == valorMultiplicacion_1)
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

    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);

        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The spark object removes itself after 0.55 seconds.
        Destroy(destello, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        // Streak counts of 4, 7 and 9 set the motivation flag; other counts leave it untouched.
        nivelControlador.instance.cantidadAciertosSeguidos += 1;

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
        // Floored at zero: 25 coins become 15, and 7 become 0.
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
        int valorMultiplicacion_1 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // Hides the option only if its value equals the product. On the miss path that comparison
        // already failed once, so the option stays visible unless the product changed in between.
        if (valorAsignado1 == valorMultiplicacion_1)
        {
            elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosion, 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    /// <summary>
    /// A missing key yields "no". A stored "si" or "no" is kept, and any other stored string is
    /// also kept as is, which stops contacts from scoring.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si"; // Aqui se marca como verdadero para saber si se cumplio esta accion por quien requiere saber si esto paso, en los componentes de quienes lo necesitan se debera advertir el estado de esta variable.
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
