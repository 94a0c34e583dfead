using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer option that compares its valorAsignado2 with the product of multiplicando and
/// multiplicador in nivelControlador when the player touches it, then scores a hit or a miss. It
/// only reacts while juegoEnModoConstructor is "no".
/// </summary>
public class resultado42_opc2 : MonoBehaviour
{
    //REFERENCIA PARA PODER CAPTURAR ESTE SCRIPT DESDE OTROS SCRIPTS //
    public static resultado42_opc2 instance;
    public GameObject elementoPadre; // los demas elementos hijos no tienen relación con la escena principal. Sin embargo debemos desactivar el padre para así desactivar a cada uno de ellos.
    public int valorAsignado2;
    public string juegoEnModoConstructor = "no";
    //MÉTODO ESPECIAL PARA COMENZAR A TRABAJAR CON LAS REFERENCIAS OU TILIZAR VARIABLES PAPA PODER CAFTURAR ESTE SCRIPT EN OTROS SCRIPTS//
    private void Awake()
    {
        // Each Awake overwrites the static reference, so if a scene has several instances, other
        // scripts reach only the last one that woke.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any value other than "no" turns this trigger into a no-op. That includes a stored value
        // that is neither "si" nor "no".
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                //PROCESO DE RESOLVER LA OPERACIÓN MATEMÁTICA//
                int multiplicando = nivelControlador.instance.multiplicando;
                int multiplicador = nivelControlador.instance.multiplicador;
                // The product is taken once, at the moment of contact, before any of the hit or
                // miss calls below run.
                int respuestaCorrecta = multiplicando * multiplicador;

                if (valorAsignado2 == respuestaCorrecta)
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

    //MÉTODO PARA AUMENTAR LOS PUNTOS EN LA VARIABLE LOCAL//
    private void aumentarPuntos()
    {
        // A hit always adds 50, with no upper limit here.
        nivelControlador.instance.monedasRecolectadas += 50;
        //ACTUALIZAR LOS PUNTOS EN LA INTERFAZ DE USUARIO//
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    //MÉTODO PARA MOSTRAR EL EFECTO ESPECIAL//
    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        GameObject instanciaDeDestello = Instantiate(imagenResultados.instance.destelloAcierto,
        transform.position, transform.rotation);
        // The flash is removed after 0.55 seconds. The miss explosion below lasts only 0.27
        // seconds.
        Destroy(instanciaDeDestello, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    //MÉTODO PARA GUARDAR METRICAS POR ACIERTO//
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    //MÉTODO PARA MOSTRAR LA SIGUIENTE OPERACIÓN MATEMÁTICA//
    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    //MÉTODO PARA MOSTRAR UN MENSAJE MOTIVACIONAL//
    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // The motivation flag is raised only when the streak reaches exactly 4, 7 or 9. It is
        // never cleared here, and a streak of 10 or more raises nothing.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4:
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                    break;
                }
            case 7:
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                    break;
                }
            case 9:
                {
                    nivelControlador.instance.mostrarTextoDeMotivacion = true;
                    break;
                }
        }
    }

    //MÉTODO PARA RESTAR PUNTOS EN LA VARIABLE LOCAL//
    private void restarPuntos()
    {

        // A miss takes away 10 but never goes below zero. For example, 25 becomes 15, and 7
        // becomes 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

        //ACTUALIZAR LOS PUNTOS EN LA INTERFAZ DE USUARIO//
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    //MÉTODO PARA RESTAR VIDAS AL JUGADOR//
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    //MÉTODO PARA MOSTRAR UN EFECTOO VISUAL Y REPRODUCIR UN SONIDO POR UN ERROR//
    private void mostrarEfectoPorFalla()
    {
        int multiplicando = nivelControlador.instance.multiplicando;
        int multiplicador = nivelControlador.instance.multiplicador;

        int respuestaCorrecta = multiplicando * multiplicador;
        if (valorAsignado2 == respuestaCorrecta)
        {
            elementoPadre.SetActive(false);
        }

        GameObject instanciaDeExplosion2 = Instantiate(imagenResultados.instance.explosion2,
        transform.position, transform.rotation);
        Destroy(instanciaDeExplosion2, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    //MÉTODO PARA REGISTRAR METRICAS POR FALLA//
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    //MÉTODO PARA RESETEAR CANTIDAD ACIERTOS SEGUIDOS//
    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    //MÉTODO PARA VALIDAR SI EL JUEGO ESTÁ EN MODO CONSTRUCTOR//
    public void validarSiEstaEnModoConstructor()
    {
        // A missing key means normal play ("no"). A stored value is copied as it is, so the two
        // branches below leave it unchanged.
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
