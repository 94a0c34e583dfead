using UnityEngine;

/// <summary>
/// One answer option of a multiplication question. When the player touches it, it compares its own
/// valorAsignado2 with nivelControlador's current product and applies the reward or the penalty.
/// </summary>
public class resultado32_opc2 : MonoBehaviour
{
    public static resultado32_opc2 instance;

    public GameObject elementoPadre;

    public string juegoEnModoConstructor = "no";
    public int valorAsignado2;

    void Awake()
    {
        // If several objects carry this component, the last one to run Awake is the one reachable
        // through instance.
        instance = this;
    }

    void Start()
    {
        /* Validar si el videojuego se cargo en modo constructor, de ser asi no hace falta que cargue todos
        los elementos para el pre desarrollo del nivel, solo queremos que vea el escenario y elija sus opciones 
        para crear el nivel deseado.*/
        validarSiEstaEnModoConstructor();
    }

    /* Si colisiona con el jugador entonces verificar si el numero asignado es el resultado de la operacion,
    si es asi, aumentar los puntos del jugador y si la respuesta es incorrecta quitar la cantidad correspondiente a
    ropuestas incorretas de las monedas actuales, pero si ya esta en cero no pasa nada, y mostrar el icono de la
    respuesta correspondiente ej: si_Icon o no_icon */
    void OnTriggerEnter2D(Collider2D other)
    {
        // Any value other than exactly "no" turns off all answer handling, including an
        // unrecognised string read from PlayerPrefs.
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                // Computed before siguienteOperacion runs in the correct branch, so the comparison
                // uses the multiplicando and multiplicador as they were at the moment of contact.
                int multiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado2 == multiplicacion)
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

    // aumentar puntos por respuesta acertada
    void aumentarPuntos()
    {
        // Each hit adds 50 and each miss takes 10 with a floor of zero. If the counter starts at a
        // multiple of 10, it stays one: 40 becomes 90, then 80.
        nivelControlador.instance.monedasRecolectadas += 50; // para que se muestre solo en multiplos de 10 
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    // Elemento_vfx para respuesta acertada
    void mostrarEfectoPorAcierto()
    {
        // elementoPadre is hidden first. The spawned effect sits at this transform and is
        // destroyed after 0.55 seconds.
        elementoPadre.SetActive(false);
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    // registrar metricas para informe final.
    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    // seguir a la siguiente operacion
    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    // incrementar cantidad de resptas acertadas seguidas
    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos += 1;

        // Only streaks of exactly 4, 7 and 9 raise the flag. Nothing here clears it, and streaks
        // above 9 set nothing.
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

    // restar puntos por respuesta incorrecta
    void restarPuntos()
    {
        // Coins are floored at zero: 25 becomes 15, and 5 becomes 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

        // actualizar contador de monedas
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    // restar vidas al jugador por respuesta incorrecta
    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    // Elemento_vfx para respuesta errada
    void mostrarEfectoPorFalla()
    {
        int multiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // ocultar el num cuando es la respuesta correcta
        if (valorAsignado2 == multiplicacion)
        {
            elementoPadre.SetActive(false);
        }

        Destroy(Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    // registrar metricas para informe final.
    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    // resetear cantidad de respuestas acertadas seguidas
    void resetearCantidadAciertosSeguidos()
    {
        // Any miss restarts the streak, so the 4, 7 and 9 thresholds have to be reached again from
        // zero.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    // Verificar en memoria player pref si esta en modo constructor, para omitir funciones.
    public void validarSiEstaEnModoConstructor()
    {
        // Without the key, the game counts as normal play.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            // A stored value other than "si" or "no" is kept as it is. Because the trigger only
            // acts on "no", such a value disables answer handling the same way "si" does.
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
