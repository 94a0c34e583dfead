using UnityEngine;
using TMPro;

/// <summary>
/// This is the same answer slot as resultado13_opc1, but it checks valorAsignado2. The static
/// instance is whichever copy ran Awake last.
/// </summary>
public class resultado13_opc2 : MonoBehaviour
{
    public static resultado13_opc2 instance;
    public GameObject elementoPadre;
    public int valorAsignado2;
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
        // Contact is handled only when the mode string is exactly "no".
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                // The product is computed when the player touches the slot, so it reflects the
                // operation shown at that moment.
                int respColoca = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado2 == respColoca)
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

    ///<summary>
    ///Método que aumenta los puntos en el UI.
    ///<para></para>
    ///</summary> 
    private void aumentarPuntos()
    {
        // A correct answer adds 50 coins.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }
    ///<summary>
    ///Método que reacciona cuando el usuario acierta en su respuesta.
    ///<para></para>
    ///</summary> 
    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        // The spawned effect removes itself after 0.55 seconds.
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f);
        
        audioControlador.instance.reproducirEfectoDeSonido(14); //Sonido de acierto
    }

    ///<summary>
    ///Método que registra las métricas relacionadas a los aciertos.
    ///<para></para>
    ///</summary> 
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    ///<summary>
    ///Método para mostrar otra operación.
    ///<para></para>
    ///</summary> 
    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    ///<summary>
    ///Método para aumentar la cantidad de aciertos seguidos.
    ///<para></para>
    ///</summary> 
    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            // Streaks of 4, 7 and 9 set the motivation flag, and nothing here sets it back to
            // false.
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

    ///<summary>
    ///Método que resta puntos de monedas en el UI.
    ///<para></para>
    ///</summary> 
    private void restarPuntos()
    {
        // Coins are floored at zero: 25 becomes 15, but 7 becomes 0.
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

    ///<summary>
    ///Método que resta las vidas del jugador en el UI.
    ///<para></para>
    ///</summary> 
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
    ///<summary>
    ///Método que reacciona cuando el usuario falla en su respuesta.
    ///<para></para>
    ///</summary> 
    private void mostrarEfectoPorFalla()
    {
        // The product is read again after the earlier steps of the miss branch.
        int respColoca = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado2 == respColoca)
        {
            elementoPadre.SetActive(false);
        }

        // The explosion effect is removed after 0.27 seconds.
        Destroy(Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13); //Sonido de explosión
    }

    ///<summary>
    ///Método que registra las métricas relacionadas a las fallas.
    ///<para></para>
    ///</summary> 
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    ///<summary>
    ///Método para resetear la cantidad de aciertos seguidos.
    ///<para></para>
    ///</summary> 
    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    ///<summary>
    ///Método para validar si el juego actual se está ejecutando en modo constructor.
    ///<para></para>
    ///</summary> 
    public void validarSiEstaEnModoConstructor()
    {
        // With no stored key the mode is "no". Any stored string other than "si" or "no" stays as
        // it is and blocks contact.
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
