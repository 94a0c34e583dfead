/*
 * Handles the player touching the third answer option of a multiplication question. When a
 * collider enters this trigger, the option's value is compared with the product of the level
 * controller's two factors. A match adds coins, hides the option with a flash and a sound, counts
 * a hit, moves to the next operation and extends the streak. A mismatch takes coins and a life,
 * plays an explosion, counts an error and resets the streak. valorAsignado3 is written from
 * outside through the static instance. Start loads a saved builder-mode flag, and any value other
 * than "no" switches all touches off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado13_opc3 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can write this option's value; if several copies exist, the
    /// last one whose Awake ran wins.
    /// </summary>
    public static resultado13_opc3 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Any value other than exactly "no" makes OnTriggerEnter2D ignore every collision, including a
    /// value loaded from PlayerPrefs.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    /// <summary>
    /// Written from outside through instance before play, then compared against the current product
    /// on every touch.
    /// </summary>
    public int valorAsignado3;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (juegoEnModoConstructor == "no")
        {
            // Only objects tagged "jugador" are scored; any other collider passes through with no
            // effect.
            if (other.tag == "jugador")
            {
                // Hallar la multiplicacion
                int multiplicacionResultante = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                // Example: factors 3 and 4 give 12, so an option holding 12 takes the success
                // branch. The return keeps the failure steps below from also running.
                if (valorAsignado3 == multiplicacionResultante)
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                    return;
                }

                // Si llego aqui es porque el jugador se equivoco y cogio la opcion incorrecta
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                // Passes this option's own value, not the product.
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
        }
    }

    #region AUMENTAR/DISMINUIR

    private void aumentarPuntos()
    {
        // Each correct pick adds a flat 50 coins, and the counter text is refreshed after the
        // change.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        // Hiding the parent stops the option from being touched again. The flash appears at this
        // object's position and is destroyed after 0.55 seconds.
        elementoPadre.SetActive(false);

        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(destello, 0.55f);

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

        int cantidadAciertosSeguidos = nivelControlador.instance.cantidadAciertosSeguidos;
        // Only streaks of exactly 4, 7 and 9 raise the motivation flag. Any other count, including
        // 10 and above, leaves the flag as it was.
        switch (cantidadAciertosSeguidos)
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
        // Removes 10 coins but never goes below zero: 25 becomes 15, and 7 becomes 0.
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
        // Hallo la multiplicaciones
        int multiplicacionResultante = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // The option is hidden only when it holds the correct product; otherwise it stays in place
        // while the explosion lasts 0.27 seconds.
        if (valorAsignado3 == multiplicacionResultante)
        {
            elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosion, 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    #endregion

    #region SISTEMA_MODO_CONSTRUCTOR

    /// <summary>
    /// Reads the flag stored under "juego_en_modo_constructor". With no saved key the field becomes
    /// "no". A saved value other than "si" or "no" is kept as it is, which leaves touches disabled.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {
        // Preguntar si existe ese elemnto que guarda la palabra que indica que el juego esta
        // en modo constructor
        bool existeElementoJuegoEnModoConstructor = PlayerPrefs.HasKey("juego_en_modo_constructor");

        if (existeElementoJuegoEnModoConstructor)
        {
            // Guardar la variable de juego en modo constructor
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            // Preguntar si el juego esta en modo constructor
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
                return;
            }
            else if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
                return;
            }
        }
        else
        {
            juegoEnModoConstructor = "no";
        }
    }

    #endregion
}
