using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Answer option for one choice. A "jugador" touching it grades valorAsignado1 against the current
/// product and updates the shared counters in nivelControlador.
/// </summary>
public class resultado27_opc1 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several instances exist the last one to wake is the one referenced.
    /// </summary>
    public static resultado27_opc1 instance;
    public string juegoEnModoConstructor = "no";

    public GameObject elementoPadre;
    public int valorAsignado1;

    void Awake()
    {
        //Con esta línea, ya no se necesitará arrastrar el script "resultado27_opc1" al inspector
        instance = this;
    }



    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the exact string "no" enables grading; any other value loaded in Start, including
        // an unrecognized one, leaves this option inert.
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            // The product is taken before siguienteOperacion runs, so the comparison uses the
            // operation the player was answering.
            int resultadoOperacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            //Si el jugador escogió la respuesta correcta
            if (valorAsignado1 == resultadoOperacion)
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

                // el número correcto entre las opciones desaparece inmediatamente después de escoger una respuesta errónea
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
            // This runs after either branch, so where it applies the level ends after the first
            // answer, right or wrong.
            validarFinalizacionDelNivel();
        }
    }

    void aumentarPuntos()
    {
        //Se otorgan 50 monedas por cada operación respondida correctamente, en seguida se actualiza el contador de monedas en pantalla
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        //El elemento padre se desactiva previo al efecto para que así la visual no se distraiga con las respuestas, y así se muestre en su totalidad el efecto de "acierto"
        elementoPadre.SetActive(false);
        //Instanciar el prefab de los destellos y destruir el mismo despupués de un determinado tiempo en segundos
        var efecto = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The sparkle clone is removed after 0.55 s. elementoPadre is not reactivated here.
        Destroy(efecto, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14); //Efecto de sonido por acierto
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
        // The motivation flag is set only when the streak lands exactly on 4, 7 or 9. It is not
        // cleared here, and streaks past 9 set nothing more.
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
        // This floors the total at zero: 25 coins become 15, and 7 coins become 0.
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

    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        int resultadoOperacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        //el elemento padre, no se puede desvanecer inmediatamente al seleccionar la respuesta correcta sino hasta que el efecto de fuego se haya completado por lo que este bloque no se ha separado del método "mostrarEfectoPorFalla()"
        if (valorAsignado1 == resultadoOperacion)
        {
            elementoPadre.SetActive(false);
        }

        //Instanciar el prefab de la explosión  y destruir el mismo despupués de un determinado tiempo en segundos
        var efecto = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion clone is removed after 0.27 s.
        Destroy(efecto, 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13); //Efecto de sonido por falla
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1;
    }

    void resetearCantidadAciertosSeguidos()
    {
        // Any wrong answer restarts the streak, so the 4/7/9 milestones must be reached again from
        // zero.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    void validarFinalizacionDelNivel()
    {
        // Only the scene named "tablaDel3" ends the level from here; in other scenes this does
        // nothing.
        if (SceneManager.GetActiveScene().name == "tablaDel3")
        {
            nivelControlador.instance.terminarNivel();
        }
    }

    public void validarSiEstaEnModoConstructor()
    {
        // With no stored key, the option behaves as in normal play ("no").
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
