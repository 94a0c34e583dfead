using UnityEngine;
using UnityEngine.SceneManagement;


public class resultado11_opc3 : MonoBehaviour
{

    public static resultado11_opc3 instance;

    public string juegoEnModoConstructor = "no";

    //Padre de este objeto
    public GameObject elementoPadre;

    //Para las opciones de respuesta
    public int valorAsignado3; //Para esta opcion en especifico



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
        //Si el juego no esta en el editor para configurar los niveles, entonces se ejecutan los movimientos del personaje jugador
        if(juegoEnModoConstructor == "no")
        {
            //Comprobar si cayo en la plataforma correcta
            if (other.tag == "jugador")
            {
                int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;


                //va a validar si cayo sobre la plataforma de la respuesta correcta 
                if (valorAsignado3 == resultadoCorrecto)
                {

                    aumentarPuntos();

                    mostrarEfectoPorAcierto();

                    registrarMetricasPorAciertos();

                    siguienteOperacion();

                    aumentarCantidadAciertosSeguidos();

                    nivelControlador.instance.mostrarIconoDeAcierto();
                }

                //Caso contrario, cayo sobre la plataforma incorrecta
                else
                {
                    //Muestra un panel informativo que indica que cayo en una plataforma errada.  Ademas muestra la ecuacion de la operacion que debio elegir
                    nivelControlador.instance.mostrarPanelRespuestaErrada();


                    //Eliminar el resultado correcto antes de que el jugador sea regresado al punto anterior
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);

                    restarPuntos();

                    restarVidasJugador();

                    mostrarEfectoPorFalla();

                    registrarMetricasPorFalla();

                    resetearCantidadAciertosSeguidos();

                    //Se vuelve a mostrar porque los sonidos que se reproducen al eliminar el padre lo ocultan
                    nivelControlador.instance.mostrarPanelRespuestaErrada();


                }
            }
        }
        

    }








    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;

        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void mostrarEfectoPorAcierto()
    {
        //desaparece la plataforma 
        elementoPadre.SetActive(false);


        GameObject destelloAcierto = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);

        Destroy(destelloAcierto, 0.55f);

        //Reproducir Sonido para simular Monedas
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }


    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }


    private void siguienteOperacion()
    {
        //Para que aparezca la siguiente operacion en el panel de forma aleatoria
        nivelControlador.instance.mostrarSiguienteOperacion();

        uiControlador.instance.actualizarOperacionMatematicaUI();

  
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




    private void restarPuntos()
    {
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    //Reduce las vidas del jugador y actualiza la imagen de las vidas 
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();    
    }

    private void mostrarEfectoPorFalla()
    {
        int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado3 == resultadoCorrecto)
        {
            //desaparece la plataforma 
            elementoPadre.SetActive(false);
        }

        GameObject destelloFalla = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);

        Destroy(destelloFalla, 0.27f);

        //Reproducir Sonido de respuesta errada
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


    //Para saber si el jugador quiere visualizar los niveles, es decir ingreso desde el script del panelIntro en la opcion "constructor de niveles"
    public void validarSiEstaEnModoConstructor()
    {
        //Si existe la clave es porque previamente pulsaron el boton "constructor de niveles"  y por ende vinieron a este ciclo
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
        else //Quiere decir que no se ha ingreso nunca al menu modo constructor y por ende lo desactiva para que siga operando su funcion original.
        {
            juegoEnModoConstructor = "no";
        }
    }



}
