/*
 * Scores the third answer option in the same way. When an object tagged "jugador" touches the
 * trigger, valorAsignado3 is checked against multiplicando times multiplicador from the shared
 * nivelControlador. A correct value rewards coins, a flash and a sound, then counts the hit,
 * advances the operation and extends the streak. A wrong value shows the error panel, costs coins
 * and a life, spawns an explosion, counts the error and resets the streak. A PlayerPrefs flag
 * loaded in Start decides whether contacts are scored at all.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado14_opc3 : MonoBehaviour
{
    /// <summary>
    /// Contacts are scored only while this holds exactly "no"; Start overwrites the default from
    /// PlayerPrefs.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    /// <summary>
    /// Awake overwrites this each time a copy of the component wakes, so only one copy is reachable
    /// through it.
    /// </summary>
    public static resultado14_opc3 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// This is the number displayed by this option. With 5 x 6 on screen, it is a hit only when it
    /// equals 30.
    /// </summary>
    public int valorAsignado3;
  
    void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
     
        if (juegoEnModoConstructor=="no")
        {
            if (other.tag == "jugador")
            {
                int resultado;
                // Computing the product here, before siguienteOperacion runs, keeps the comparison
                // tied to the operation the player was answering.
                resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if (valorAsignado3 == resultado)//acierto
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else//error del jugador
                {
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // This receives the option's own value, which does not match the product on
                    // this path.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);

                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }
            }//end if tag jugador 
        }

    }//end f colisión----------------------------

    private void aumentarPuntos()
    {
        // A hit is worth 50 coins, and the coin counter in the UI is updated immediately.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }
    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        // The spawned flash uses this option's transform and is destroyed 0.55 seconds later.
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }
    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Only a streak of exactly 4, 7 or 9 sets the motivation flag. This method never sets it
        // back to false.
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

        }//end switch----
    }
    private void restarPuntos()
    {
        // A miss costs 10 coins, clamped at zero: 40 drops to 30, and 3 drops to 0.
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
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
    private void mostrarEfectoPorFalla()
    {
        int mostrarEfectoExplosion_1;//variable para mostrar efecto explosión durante un tiempo
        float tiempoParaDestruirExplosion_1;
        int resultado;
        resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if (valorAsignado3 == resultado)
        {
            elementoPadre.SetActive(false);
        }
        mostrarEfectoExplosion_1 = 1;//dar el valor a la variable 1
        tiempoParaDestruirExplosion_1 = 0.27f;// declarar el tiempo en que se debe destruir
        if (mostrarEfectoExplosion_1 > 0)//si el valor de la variable es mayor a 0
        {
            Destroy(Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), tiempoParaDestruirExplosion_1);
            //se crea el prefab y se le da el tiempo para que desaparezca tiempoParaDestruirExplosion_1

            if (SceneManager.GetActiveScene().name == "tablaDel2")
            {
                // The sound index is chosen by scene name, with tablaDel2 handled apart from all
                // other scenes.
                audioControlador.instance.reproducirEfectoDeSonido(22);
            }
            else//si es cualq otra tabla
            {
                audioControlador.instance.reproducirEfectoDeSonido(13);
            }
           
        }
    }
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }
    private void resetearCantidadAciertosSeguidos()
    {
        // Any miss restarts the consecutive-hit count from zero.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }




    public void validarSiEstaEnModoConstructor()
    {
        // A missing key means "no". A present key is copied unchanged, so only a stored "no"
        // enables scoring.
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

}//end class---------------------------
