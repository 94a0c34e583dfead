/*
 * Runs one answer choice of a multiplication round. When an object tagged "jugador" enters its 2D
 * trigger, it compares valorAsignado3 with multiplicando times multiplicador, both read from
 * nivelControlador. A match adds 50 coins, plays the hit effect and sound, counts the hit, moves
 * to the next operation and grows the streak. A miss takes 10 coins and a life, plays the failure
 * effect and resets the streak. All of this state lives in the nivelControlador, uiControlador,
 * audioControlador and jugadorControlVidas singletons, and none of it changes unless
 * juegoEnModoConstructor, loaded from PlayerPrefs in Start, is exactly "no".
 */
using UnityEngine;

public class resultado48_opc3 : MonoBehaviour
{
    public static resultado48_opc3 instance; //contiene acceso a todos los metodos de esta clase

    public string juegoEnModoConstructor = "no";

    public GameObject elementoPadre;
    /// <summary>
    /// Number this option stands for. It is public so another script can write it, and it is
    /// compared with the current product on every contact.
    /// </summary>
    public int valorAsignado3;


    private void Awake() {
        instance = this; //primera instruccion que se ejecuta antes del start
    }


    private void Start() {
        validarSiEstaEnModoConstructor();
    }


    private void OnTriggerEnter2D(Collider2D other) {

        // Both the mode text and the tag must match exactly, so any stored mode other than "no"
        // makes this option ignore every contact.
        if (juegoEnModoConstructor == "no" && other.tag == "jugador") {
            int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            if(valorAsignado3 == resultadoCorrecto){
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            } else {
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


    private void aumentarPuntos() {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void mostrarEfectoPorAcierto() {
        elementoPadre.SetActive(false);
        // Creates the hit effect at this option's position and rotation, and schedules that copy
        // for destruction after 0.55 seconds.
        Destroy(Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation), 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14); //efecto de acierto
    }


    private void registrarMetricasPorAciertos() {
        nivelControlador.instance.aciertos++;
    }


    private void siguienteOperacion() {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }


    private void aumentarCantidadAciertosSeguidos() {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // Only the exact streak counts 4, 7 and 9 raise the motivation flag; at 5 or 10 nothing
        // changes, and nothing in this class clears the flag.
        switch(nivelControlador.instance.cantidadAciertosSeguidos) {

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


    private void restarPuntos() {

        // Coins never go below zero: 25 becomes 15, but 7 becomes 0 instead of -3.
        if(nivelControlador.instance.monedasRecolectadas >= 10){
           nivelControlador.instance.monedasRecolectadas -= 10;
        } else {
           nivelControlador.instance.monedasRecolectadas = 0;
        }

        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void restarVidasJugador() {
         jugadorControlVidas.instance.restarVidasAlJugador();
    }


    private void mostrarEfectoPorFalla() {
        //simula una explosion
        int resultadoCorrecto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado3 == resultadoCorrecto){
            elementoPadre.SetActive(false);
        }
        Destroy( Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation), 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13); //efecto de falla
    }


    private void registrarMetricasPorFalla() {
        nivelControlador.instance.errores++;
    }


    private void resetearCantidadAciertosSeguidos() {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    public void validarSiEstaEnModoConstructor() {
        // With no stored key the mode is "no". A stored text other than "si" or "no" is kept as it
        // is, and the "no" check in OnTriggerEnter2D then fails.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor")) {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si") {
                juegoEnModoConstructor = "si";
            } else if (juegoEnModoConstructor == "no") {
                juegoEnModoConstructor = "no";
            }
        } else {
            juegoEnModoConstructor = "no";
        }
    }

}
