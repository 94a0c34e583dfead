using Microsoft.CognitiveServices.Speech.Transcription;
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado49_opc3 : MonoBehaviour
{
    public static resultado49_opc3 instance;

    public GameObject elementoPadre;

    public int valorAsignado3;
    public string juegoEnModoConstructor = "no";

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        //Chequear si el juego se esta corriendo desde el juego constructor
        // Si es asi ninguna de estas acciones deberia ejecutarse
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {

                int resultadoOperacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado3 == resultadoOperacion)
                {

                    //Marcador
                    aumentarPuntos();

                    //Feedback visual
                    mostrarEfectoPorAcierto();

                    //Guardar acierto
                    registrarMetricasPorAciertos();

                    //Sigiuente operacion
                    siguienteOperacion();

                    //Aumentar conteo de veces que se a acertado de seguido
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();

                }
                else
                {
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);
                    //Marcador 
                    restarPuntos();

                    //Restar vidas del jugador
                    restarVidasAlJugador();

                    //Feedback Visual
                    mostrarEfectoPorFalla();

                    //Guardar metricas
                    registrarMetricasPorFalla();

                    //si tenia mas de una respuesta acertada de seguido, se resetea el conteo
                    resetearCantidadAciertosSeguidos();

                    //Activar panel de respuesta correcta y enseñar la operacion 
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }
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
        //Activar destello de acierto
        elementoPadre.SetActive(false);

        GameObject explosionParticles = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(explosionParticles, 0.55f);

        //Sonido de acierto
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

        //Motivar al jugador a que siga acertando
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            //Porque a llegado a 4
            case 4:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            //Porque a llegado a 7
            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            //Porque a llegado a 9
            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        }

    }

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

    private void restarVidasAlJugador()
    {

        jugadorControlVidas.instance.restarVidasAlJugador();

    }

    private void mostrarEfectoPorFalla()
    {
        int resultadoOperacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        //verificar si es acertado pero se a tocado el proyectil no correcto o si se a tocado el proyectil incorrecto
        if (valorAsignado3 == resultadoOperacion)
        {
            elementoPadre.SetActive(false);
        }

        //Activar efecto caida proyectil
        GameObject explosionParticles = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosionParticles, 0.27f);

        //Sonido de error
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

    //establecer si el juego corre desde el juego constructor 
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
