using UnityEngine;

public class resultado56_opc2 : MonoBehaviour
{

    //Referencia a esta clase.
    public static resultado56_opc2 instance;

    //Datos.
    public int valorAsignado2;
    //Estado del juego (sin modo constructor).
    public string juegoEnModoConstructor = "no"; //Dice si ahora mismo el juego está en modo constructor o no.

    //Referencias a objetos de Unity.
    public GameObject elementoPadre;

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
        if (other.tag == "jugador" && juegoEnModoConstructor == "no")
        {
            //Si la coliion/interactura es el "jugador" y no estamos en modo constructor...

            //El resultado que debes tener.
            int resultadoOperacionReal = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            if (valorAsignado2 == resultadoOperacionReal)
            {
                //El resultado fue una acierto.
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }
            else
            {
                //El resultado fue un fallo.
                nivelControlador.instance.mostrarPanelRespuestaErrada(); //Muestra 2do y 3er panel relacionado con una respuesta errada.
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2); //El método "eliminarRespuestaCorrectaDespuesDeError" es para validar si se oculta el resultado correcto de la operación dada en interfaz tipo juego y y se muestra solo una respuesta errada en la interfaz tipo juego.
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
        }
    }

    private void aumentarPuntos() //Aumenta la cantidad de puntos monedas en el juego.
    {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false); //Ocultar el sprite/imagen del prefab.
        //Crear el destello de acierto y destruirlo poco después.
        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(destello, 0.55f);
        //Finalmente a "audioControlador" poner a reproducir el evento de sonido de acierto.
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos() //Cuando la operación es una respuesta correcta.
    {
        nivelControlador.instance.aciertos++; //Aumenta los aciertos.
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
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

    private void siguienteOperacion()
    {
        //"nivelControlador" muestra la siguiente operación matemática.
        nivelControlador.instance.mostrarSiguienteOperacion();
        //Actualizar (la UI con) la nueva operacion matemática tmb.
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void restarPuntos() //Eliminar puntos monedas en el juego.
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

    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    private void mostrarEfectoPorFalla()
    {
        //El resultado que debes tener.
        int resultadoOperacionReal = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        //Ocultar el sprite/imagen del prefab si es la respuesta correcta.
        if (valorAsignado2 == resultadoOperacionReal)
        {
            elementoPadre.SetActive(false);
        }
        //Crear la explosión y destruirla poco después.
        GameObject destello = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(destello, 0.27f);
        //Finalmente a "audioControlador" poner a reproducir el evento de sonido de error.
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla() //Cuando la operación es una respuesta errada.
    {
        nivelControlador.instance.errores++; //Aumenta los errores
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    //Validar cuando el juego está desde el lado del estudiante y cuando está desde.
    //La parte del docente (la cual debe ser modo constructor).
    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor") == true)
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
