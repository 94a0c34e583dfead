using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;//Para interactuar con los texts

/// <summary>
/// Answer option that compares valorAsignado1 with the current product when the player enters its
/// trigger, then rewards or penalises the player.
/// </summary>
public class resultado17_opc1 : MonoBehaviour
{
    //Instancia que sirve para llamar el script en resultado fisico.
    public static resultado17_opc1 instance;
    //Variable que hace referencia al componente donde se guardó el valor asignado de la respectiva
    //opción de resultado en un script diferente.
    public GameObject elementoPadre;
    public int valorAsignado1;
    public string juegoEnModoConstructor = "no";
    private void Awake()
    {
        // Assigned in Awake so that the static instance already exists when other scripts run
        // their Start. If several copies exist, the last one to wake up wins.
        instance = this;
    }
    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Contacts count only when the mode is exactly "no". A stored "si", or any other text read
        // from PlayerPrefs, turns this option off.
        if (juegoEnModoConstructor == "no")
        {
            //Detectar colisiones con el jugador
            if (other.tag == "jugador")
            {
                // The product is computed at the moment of contact, not when the value was
                // assigned, so the current operation decides the result.
                int resultadoOperacionMatematica = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if (valorAsignado1 == resultadoOperacionMatematica)
                {
                    aumentarPuntos();//Metodo para aumentar los puntos
                    mostrarEfectoPorAcierto();//Método para mostrarle un efecto de acierto al usuario.
                    registrarMetricasPorAciertos();//Método para guardar las métricas en el instancia "nivelControlador.instance" correspondiente a los aciertos.
                    // The comparison has already happened above, so loading the next operation
                    // here cannot change the outcome of this touch.
                    siguienteOperacion();//Método para cargar la siguiente operación.
                    aumentarCantidadAciertosSeguidos();//Método para controla la cantidad de aciertos seguidos.
                    nivelControlador.instance.mostrarIconoDeAcierto();//Método que muestra el icono de acierto.
                }
                else
                {
                    nivelControlador.instance.mostrarPanelRespuestaErrada();//Método que muestra la respuesta correcta en caso de fallar.
                    //Metodo para eliminar la única respuesta correcta de entre todas las posibles
                    //opciones de resultado (Eliminar el texto de la única opción de respuesta correcta).
                    eliminarNumeroRespuestaCorrecta.instance.
                    eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                    restarPuntos();//Metodo para restar puntos.
                    restarVidasJugador();//Método que resta 1 una vida al jugador.
                    mostrarEfectoPorFalla();//Método para mostrar un efecto falla al usuario.
                    registrarMetricasPorFalla();//Método para guardar las métricas en el instancia "nivelControlador.instance" correspondiente a los errores.
                    resetearCantidadAciertosSeguidos();//Método para resetear la cantidad de aciertos seguidos.
                    nivelControlador.instance.mostrarPanelRespuestaErrada();//Método que muestra la respuesta correcta en caso de fallar.
                }             
            }
        }
    }
    //Métodos.
    void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI(); 
    }
    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        // The effect appears at this object's transform even after elementoPadre is switched off.
        // It removes itself after 0.55 seconds.
        GameObject efect_destroy = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(efect_destroy, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }
    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos = nivelControlador.instance.aciertos + 1;//Variable que tiene asignada la instancia.
    }
    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = nivelControlador.instance.cantidadAciertosSeguidos + 1;
        // The motivation flag turns on only at a streak of exactly 4, 7 or 9. Streaks of 10 or
        // more add nothing until a miss sets the count back to 0.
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
    /// Each miss takes 10 coins with a floor of zero. For example, 40 coins become 30 and 6 coins
    /// become 0.
    /// </summary>
    void restarPuntos()
    {
        //Para que no queden valores negativos e incoherentes.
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
    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();//Método que resta una vida al jugador.
    }
    void mostrarEfectoPorFalla()
    {
        int resultadoOperacionMatematica = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        if (valorAsignado1 == resultadoOperacionMatematica)
        {
            elementoPadre.SetActive(false);
        }
        // The miss effect is destroyed after 0.27 seconds. In every scene this option plays clip
        // 13.
        GameObject efect_destroy = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(efect_destroy, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }
    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores = nivelControlador.instance.errores + 1;
    }
    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }
    public void validarSiEstaEnModoConstructor()
    {
        // With no saved key, the mode is "no" and the option reacts. A saved value is kept as
        // read, so any value other than "si" or "no" also leaves contacts disabled.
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
}//Fin de la clase.
