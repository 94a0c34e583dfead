using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Second of the three answer slots. It follows the same rules as the first, checking
/// valorAsignado2 against the current product when the player touches it.
/// </summary>
public class resultado48_opc2 : MonoBehaviour
{

    // instancia única para referenciar este script desde otros scripts.
    public static resultado48_opc2 instance;

    public string juegoEnModoConstructor = "no";
    public GameObject elementoPadre;
    public int valorAsignado2;

    private void Awake()
    {
        // resultado48 writes valorAsignado2 through this static field, so it must be set before
        // resultado48 runs its Start. With several objects of this type, the last Awake wins.
        instance = this;
    }

    void Start()
    {
        //valida si esta en modo constructor.
        //si juegoEnModoConstructor tiene un valor "si" se desactivan las animaciones y piezas funcionales del escenario para ser utilizadas en el modo constructor.
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the exact string "no" enables scoring. Any other value, not just "si", leaves the
        // trigger with no effect. Until Start runs, the inspector default "no" applies.
        if (juegoEnModoConstructor == "no") //si juego No esta en modo Constructor
        {
            //jugador recibe punto si obtuvo el valor correcto, de lo contrario pierde una vida.
            if (other.tag == "jugador")
            {
                //obtiene el valor correcto de la multiplicación
                int valorCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                // The product is recomputed at collision time from nivelControlador rather than
                // taken from resultado48, so the check follows the operands current at that
                // moment.
                if (valorAsignado2 == valorCorrecto) // si la opción es igual al valor correcto: ACIERTO
                {
                    aumentarPuntos(); //gana puntos.
                    mostrarEfectoPorAcierto(); //destella el punto alzanzado.
                    registrarMetricasPorAciertos(); //agrega los aciertos conseguidos del nivel.
                    siguienteOperacion(); //muestra la siguiente operación.
                    aumentarCantidadAciertosSeguidos(); //aumenta la cantidad de aciertos seguidos sin cometer errores.
                    nivelControlador.instance.mostrarIconoDeAcierto();//muestra el ícono de acierto.

                }//fin de si se acerto el valor
                else
                {

                    nivelControlador.instance.mostrarPanelRespuestaErrada(); //muestra el panel de respuesta errada.

                    //elimina PREMATURAMENTE la imagen de la respuesta acertada para evitar que se le diera por desceontado que se acerto.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);

                    restarPuntos(); //pierde puntos.
                    restarVidasJugador(); //pierde una vida.
                    mostrarEfectoPorFalla(); //se destruye por la falla en la operación.
                    registrarMetricasPorFalla(); //agrega las fallas al las métricas.
                    resetearCantidadAciertosSeguidos(); //Borra la cantidad de aciertos consecutivos anteriores.

                    nivelControlador.instance.mostrarPanelRespuestaErrada(); //muestra el panel de respuesta errada.


                }
            }
        }
    }

    void aumentarPuntos()
    {
        // Each correct pick adds 50 coins, and the counter on screen is refreshed after the
        // change.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        // Hiding elementoPadre removes the picked option at once. The flash runs on its own
        // spawned copy.
        elementoPadre.SetActive(false);
        // Destroy removes the spawned copy after 0.55 s; the prefab itself stays.
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f); //destella y destruye el punto recolectado
        audioControlador.instance.reproducirEfectoDeSonido(14); //reproduce el sonido del destello obtenido por la recolección de la respuesta correcta
    }

    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos += 1; //registra la respuesta correcta como acierto     
    }

    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion(); //muestra la operación matemática actual
        uiControlador.instance.actualizarOperacionMatematicaUI(); //actualiza el texto de la UI
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos += 1; //suma acierto a la cantidad de aciertos conseguidos seguidos

        //muestra texto de motivación en UI del nivel en ciertos momentos.

        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            // Only streaks of exactly 4, 7 and 9 raise the flag; 5, 6, 8 and 10 or more do not. It
            // is never cleared here.
            case (4):
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case (7):
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case (9):
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        }
    }

    void restarPuntos()
    {
        //resta 10 monedas si se cuenta con más o igual de 10 monedas
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            // Coins never go below zero: 35 becomes 25, and 7 becomes 0.
            nivelControlador.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0; //se quedan en cero
        }

        uiControlador.instance.actualizarContadorMonedasUI(); //actualiza el numero de monedas en pantalla
    }

    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        //obtiene el valor correcto de la multiplicación
        int valorCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado2 == valorCorrecto)
        {
            elementoPadre.SetActive(false);//desactiva el elemento padre para dar efecto de desaparición
        }

        Destroy(Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), 0.27f);//instancia y se destruye un efecto de explosión 2
        audioControlador.instance.reproducirEfectoDeSonido(13); //reproduce el sonido de la falla
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1; //..agrega un error al nivel actual   
    }

    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0; //Borra la cantidad de aciertos consecutivos anteriores.
    }

    public void validarSiEstaEnModoConstructor() //valida si esta en modo constructor: En modo constructor se desactivan las animaciones y piezas funcionales del escenario para ser utilizadas en el modo constructor.
    {
        // A missing key means normal play. A stored value other than "si" or "no" is kept as it is
        // and still blocks scoring in OnTriggerEnter2D.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor")) //verifica si existe una clave llamada "juego_en_modo_constructor"
        {
            //obtiene los valores registrados en las claves
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si") //Si el juego se encuentra en modo constructor, activa el modo constructor
            {
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no") //si el juego esta en modo de juego normal, desactiva el modo constructor.
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            juegoEnModoConstructor = "no"; //el juego no esta en modo constructor
        }

    }



}//fin de la clase resultado48_opc2
