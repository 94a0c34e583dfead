using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado7_opc3 : MonoBehaviour
{
    public string juegoEnModoConstructor = "no";
    public static resultado7_opc3 instance;
    public GameObject elementoPadre;
    public int valorAsignado3;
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
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            int respuestaConsumo = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            if (valorAsignado3 == respuestaConsumo)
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



    /// <summary>
    /// Aumentar puntos acumulados por acierto del jugador cuando selecciona la respuesta correcta correcta.
    /// </summary>
    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }



    /// <summary>
    /// Administrar y manejar el mostrar efecto cuando el jugador selecciona una respuesta correcta.
    /// </summary>
    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);

        GameObject gameObjDestrozar = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(gameObjDestrozar, 0.55f);


        audioControlador.instance.reproducirEfectoDeSonido(14); //efecto al clickear  boton especial por acierto
    }





    /// <summary>
    /// Registrar metricas por acierto antes del clic de la respuesta seleccionada más correcta del jugador.
    /// </summary>
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos = nivelControlador.instance.aciertos + 1;
    }



    /// <summary>
    /// Pasé a la siguiente operación matemática del nivel.
    /// </summary>
    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }



    /// <summary>
    /// Aumenté la cantidad de aciertos seguidos por parte del jugador al momento de llegar al numero mínimo para felicitar.
    /// </summary>
    private void aumentarCantidadAciertosSeguidos()
    {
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


    /// <summary>
    /// Restar puntos acumulados por falla del jugador cuando selecciona la respuesta incorrecta.
    /// </summary>
    private void restarPuntos()
    {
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



    /// <summary>
    /// Restar vida al jugador siempre que falle, es decir, que eliga la respuesta incorrecta.
    /// </summary>
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }



    /// <summary>
    /// Administrar y manejar el mostrar efecto cuando el jugador selecciona una respuesta incorrecta.
    /// </summary>
    private void mostrarEfectoPorFalla()
    {
        int respuestaConsumo = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado3 == respuestaConsumo)
        {
            elementoPadre.SetActive(false);
        }

        GameObject gameObjDestrozar = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(gameObjDestrozar, 0.27f);


        audioControlador.instance.reproducirEfectoDeSonido(13); //efecto al clickear  boton especial por falla
    }




    /// <summary>
    /// Registrar métricas por fallas que comete el jugador.
    /// </summary>
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores = nivelControlador.instance.errores + 1;
    }



    /// <summary>
    /// Resetear contador de cantidad de aciertos seguidos que realiza el jugador en el nivel.
    /// </summary>
    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    /// <summary>
    /// Validar si jugador está en modo constructor.
    /// Si lo esta, es decir, "si", no le permite al jugador interactuar al clic.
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
