/*
 * Handles one answer object in a 2D multiplication game. When a collider tagged "jugador" touches
 * it and builder mode is off, it checks its assigned number against the product of the level
 * controller's two factors. A match adds coins, hides the parent, plays a flash and sound, counts
 * a hit, moves to the next operation and extends the streak. A mismatch removes coins, takes a
 * life, plays an explosion, counts an error and resets the streak. All score state lives on the
 * nivelControlador singleton, and the UI counters are refreshed after each change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class resultado64_opc1 : MonoBehaviour
{
   /// <summary>
   /// Each Awake overwrites this, so with several answer objects it refers to whichever woke last.
   /// </summary>
   public static resultado64_opc1 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Only the exact value "no" lets touches be scored; any other string makes OnTriggerEnter2D do
    /// nothing.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    public int valorAsignado1;

    private void Awake() {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }


    private void OnTriggerEnter2D(Collider2D other) {
        if(juegoEnModoConstructor == "no"&& other.gameObject.tag == "jugador"){
            // Example: multiplicando 6 and multiplicador 7 give 42, so only the object whose
            // valorAsignado1 is 42 counts as correct.
            int answerEnLaScene3 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            if(valorAsignado1 == answerEnLaScene3){
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                // This replaces the factors, so the product above has to be computed before this
                // call.
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();

            } else{
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
        }  
    }
}


    private void aumentarPuntos(){
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void mostrarEfectoPorAcierto(){
        elementoPadre.SetActive(false);
        GameObject resultEffect = Instantiate(imagenResultados.instance.destelloAcierto, 
            transform.position, transform.rotation);     
        Destroy(resultEffect, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }


    private void registrarMetricasPorAciertos(){
        nivelControlador.instance.aciertos += 1;
    }


    void siguienteOperacion(){
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }


    private void aumentarCantidadAciertosSeguidos(){
        nivelControlador.instance.cantidadAciertosSeguidos += 1;

        // The flag is set only at streaks of 4, 7 and 9. Other counts leave it as it was, without
        // clearing it.
        switch(nivelControlador.instance.cantidadAciertosSeguidos){
            case 4:
                 nivelControlador.instance.mostrarTextoDeMotivacion = true;
                return;
            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                return;
            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                return;
            default:
                return;
        }

    }


    void restarPuntos(){
        // The penalty stops at zero. With 7 coins the total becomes 0, not -3.
        if(nivelControlador.instance.monedasRecolectadas >= 10){
             nivelControlador.instance.monedasRecolectadas -= 10;
        } else{
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void restarVidasJugador(){
        jugadorControlVidas.instance.restarVidasAlJugador();
    }


    private void mostrarEfectoPorFalla(){
         int answerEnLaScene3 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado1 == answerEnLaScene3){
            elementoPadre.SetActive(false);
        }
       
        GameObject resultEffect2 = Instantiate(imagenResultados.instance.explosion2, 
            transform.position, transform.rotation);     
        // The explosion is removed after 0.27 seconds, about half as long as the 0.55-second flash
        // used for a correct answer.
        Destroy(resultEffect2, 0.27f); 

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }


    private void registrarMetricasPorFalla(){
        nivelControlador.instance.errores += 1;
    }


    void resetearCantidadAciertosSeguidos(){
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    public void validarSiEstaEnModoConstructor(){
        if(PlayerPrefs.HasKey("juego_en_modo_constructor")){
            // The stored string is kept exactly as read, since both branches below assign the same
            // value back. A stored value other than "si" or "no" therefore also disables scoring.
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if(juegoEnModoConstructor == "si"){
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no"){
                juegoEnModoConstructor = "no";
            }
        } else{
            juegoEnModoConstructor = "no";
        }
    }
}
