/*
 * Handles the player touching the third answer option. When the game is not in builder mode, it
 * compares the option's number with the current product held by nivelControlador and runs either a
 * success or a failure sequence. Both sequences change only shared state on the nivelControlador,
 * uiControlador, jugadorControlVidas and audioControlador singletons; the option itself keeps just
 * its number and the mode string. valorAsignado3 is public and is never set here, so it must be
 * written before the player reaches the option, and the mode is read once, in Start.
 */
using UnityEngine;
using TMPro;

public class resultado19_opc3 : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it points at whichever instance woke last; other scripts reach
    /// valorAsignado3 through it.
    /// </summary>
    public static resultado19_opc3 instance; 

    /// <summary>
    /// Any value other than exactly "no" makes OnTriggerEnter2D ignore every contact.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    /// <summary>
    /// Deactivated on a correct answer so the whole option disappears from the scene.
    /// </summary>
    public GameObject elementoPadre; 

    /// <summary>
    /// Number this option stands for; it counts as correct when it equals multiplicando times
    /// multiplicador at the moment of contact, e.g. 6 and 7 require 42.
    /// </summary>
    public int valorAsignado3; 



    void Awake()
    { 
        instance = this; 
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }


    //detecta cuando el jugador entre en contacto con la opcion de la respuesta: 
    void OnTriggerEnter2D(Collider2D other)
    {
        if(juegoEnModoConstructor == "no"){

            if(other.tag == "jugador")
            {
                int resultadoMultiplicacion;
                // The product is read when the contact happens, so it must still describe the
                // operation this option was built for.
                resultadoMultiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if(valorAsignado3 == resultadoMultiplicacion)//acertó 
                { 
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();      
                    registrarMetricasPorAciertos();          
                    // Replaces the operation with the next one and refreshes its UI; no later step
                    // in this branch reads the product.
                    siguienteOperacion();  
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();  
                }
                else //falló 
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
    }


    private void aumentarPuntos()
    {
        // A correct answer always adds 50 coins, and the counter is refreshed right away.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    { 
        elementoPadre.SetActive(false);

        // The flash appears at this option's position and is destroyed after 0.55 seconds; sound
        // index 14 plays on every correct answer.
        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);        
        Destroy(destello, 0.55f);   
        audioControlador.instance.reproducirEfectoDeSonido(14);  //index 14
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos ++;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion(); 
        uiControlador.instance.actualizarOperacionMatematicaUI();

    }



    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos ++;

        //mostrar texto en algunos tiempos determinados: 
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            // The motivational flag is raised only when the streak reaches exactly 4, 7 or 9;
            // other counts leave it as it was, and a failure resets the count to 0.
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
        // Subtracts 10 but never goes below zero: 25 coins become 15, while 7 coins become 0.
        if(nivelControlador.instance.monedasRecolectadas >= 10)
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
        //verifico primero el resultado de la multiplicación: 
        int resultado;
        resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // The option is hidden only when its number equals the product read at this point.
        if(valorAsignado3 == resultado)
        { 
            elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        
        // The explosion lasts 0.27 seconds, and sound index 13 plays with it.
        Destroy(explosion, 0.27f);   
        audioControlador.instance.reproducirEfectoDeSonido(13);  //index 13

    }


    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores ++;

    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;

    }



    public void validarSiEstaEnModoConstructor()
    {
        // Without the key the mode is "no". With the key, the stored string is kept exactly as
        // read, so only a stored "no" keeps the option active.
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
