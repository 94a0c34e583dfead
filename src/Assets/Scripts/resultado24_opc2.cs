using UnityEngine;

/// <summary>
/// Second answer option. resultado24 writes valorAsignado2 into it at start, and touching it with
/// an object tagged "jugador" scores the choice.
/// </summary>
public class resultado24_opc2 : MonoBehaviour
{
    public static resultado24_opc2 instance;

    //Objeto padre de la moneda que se recolecta por acertar en la operación matemática
    public GameObject elementoPadre;

    //Determinar el valor asigando a la opción de respuesta
    public int valorAsignado2 = 0;

    //Variable que indica si el juego está funcionando en modo constructor o no
    public string juegoEnModoConstructor = "no";

    private void Awake()
    {
        // If several of these exist in the scene, only the one whose Awake runs last receives the
        // value from resultado24.
        instance = this;
    }

    /// <summary>
    /// The mode is read once here. A later change to the stored mode is not seen unless
    /// validarSiEstaEnModoConstructor is called again.
    /// </summary>
    void Start()
    {
        //Validar que el juego no esté en modo constructor y en consecuencia indicar el estado del juego
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //Determinar que cuando el jugador pase por la opción de respuesta pasen ciertas acciones
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            // The option counts as correct only when its value equals this product. For that
            // reason, valorDeLaRespuesta in resultado24 has to match multiplicando times
            // multiplicador for this operation.
            int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            //La respuesta es correcta
            if (valorAsignado2 == resultadoCorrecto)
            {
                //Aumentar los puntos conseguidos
                aumentarPuntos();

                //Mostrar efecto visual por acierto
                mostrarEfectoPorAcierto();

                //Asignar los valores correspondientes a las métricas del juego
                registrarMetricasPorAciertos();

                //Mostrar la siguiente operación matemática
                siguienteOperacion();

                //Aumentar la cantidad de aciertos seguidos
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();

            }
            else
            {
                //Mostrar el panel de retroalimentación con la imagen de la operación matemática
                nivelControlador.instance.mostrarPanelRespuestaErrada();

                //Eliminar el número de la prefab con la respuesta correcta, es de decir, el valor de la prefab debe ser cero
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);

                //Restar los puntos conseguidos
                restarPuntos();

                //Restarle una vida al jugador por respuesta errada
                restarVidasJugador();

                //Mostrar efecto visual por respuesta errada
                mostrarEfectoPorFalla();

                //Registrar los valores correspondientes a las métricas del juego
                registrarMetricasPorFalla();

                //Inicializar la cantidad de aciertos seguidos en cero
                resetearCantidadAciertosSeguidos();
                
                //Mostrar el panel de retroalimentación después de mostrar el efecto por respuesta errada
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
        }                
    }

    void aumentarPuntos()
    {
        // Each correct answer adds 50 coins.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        GameObject efectoPorAcierto = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(efectoPorAcierto, 0.55f);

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

        // The motivation flag is raised only at streaks of exactly 4, 7 and 9. Longer streaks
        // raise nothing more until a miss resets the count to zero.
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
        // Clamps at zero: 25 coins become 15, and 7 coins become 0.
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
        int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        // The parent is hidden only if this option holds the correct value.
        if (valorAsignado2 == resultadoCorrecto)
        {
            elementoPadre.SetActive(false);   
        }
        GameObject efectoPorFalla = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(efectoPorFalla, 0.27f);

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

    public void validarSiEstaEnModoConstructor()
    {
        // A stored string other than "si" or "no" is kept unchanged. Because the trigger acts only
        // on exactly "no", such a value blocks scoring just as "si" does.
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
