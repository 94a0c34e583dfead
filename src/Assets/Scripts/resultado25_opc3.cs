/*
 * Handles the player touching one answer option of a multiplication question and updates the
 * shared score, lives and streak. On a trigger from an object tagged "jugador", valorAsignado3 is
 * checked against the product of multiplicando and multiplicador held by
 * nivelControlador.instance. A correct option rewards coins, hides elementoPadre with a flash,
 * records the hit, shows the next operation and extends the streak. A wrong option costs coins and
 * a life, spawns a burst, records the error and zeroes the streak. Nothing happens unless
 * juegoEnModoConstructor, read from PlayerPrefs in Start, equals "no".
 */
using UnityEngine;

public class resultado25_opc3 : MonoBehaviour
{
    /// <summary>
    /// Reassigned in every Awake, so only the most recently awakened copy is reachable through it.
    /// </summary>
    public static resultado25_opc3 instance;
    /// <summary>
    /// Starts as "no" so touches are judged even before Start replaces it with the stored setting.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    public GameObject elementoPadre;
    public int valorAsignado3;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        validarSiEstaEnModoConstructor();

    }


    private void OnTriggerEnter2D(Collider2D other)
   {
        if(juegoEnModoConstructor == "no"){
        //---------VALIDO TODO SI PERSONAJE TOCA ALGUN LADO DE ESTA PARTE DEL RESULTADO
        if (other.tag == "jugador")
        {
            // Read fresh on each touch, so it always matches the question on screen; for example 3
            // and 8 give 24, and an option holding 24 is the only hit.
            int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            if (valorAsignado3 == resultado)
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
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
            //----------------------------------------
        }
        }
   }

   private void aumentarPuntos(){
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }
    private void mostrarEfectoPorAcierto(){
        //------Mostrar efecto al golpear los obstaculos
        elementoPadre.SetActive(false);
        // The flash has no parent, so hiding elementoPadre just before does not hide it; it
        // removes itself after 0.55 seconds.
        GameObject explosionClon = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(explosionClon,0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
        //----------------------------------
    }
    private void registrarMetricasPorAciertos(){
        //-------REgistro puntaje de aciertos
        nivelControlador.instance.aciertos += 1;
        //---------------------------------
    }
    private void siguienteOperacion(){
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
    private void aumentarCantidadAciertosSeguidos(){
       nivelControlador.instance.cantidadAciertosSeguidos += 1;
        // Only exact streak values of 4, 7 and 9 raise the motivation flag; an eighth hit in a row
        // changes nothing, and this method never sets the flag back to false.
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

    private void restarPuntos(){
        // The penalty is 10 coins with a floor of zero: 10 becomes 0, and 4 also becomes 0 rather
        // than -6.
        if(nivelControlador.instance.monedasRecolectadas >= 10)
                nivelControlador.instance.monedasRecolectadas -= 10;
            else
                nivelControlador.instance.monedasRecolectadas = 0;

            uiControlador.instance.actualizarContadorMonedasUI();
    }
    private void restarVidasJugador(){
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
    private void mostrarEfectoPorFalla(){
        //------Mostrar efecto al golpear los obstaculos
                int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if (valorAsignado3 == resultado)
                {
                    elementoPadre.SetActive(false);
                }
                GameObject explosionClon = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
                Destroy(explosionClon,0.27f);
                audioControlador.instance.reproducirEfectoDeSonido(13);
                //----------------------------------
    }
    private void registrarMetricasPorFalla(){
        //-------REgistro puntaje de errores
        nivelControlador.instance.errores += 1;
        //---------------------------------
    }
    private void resetearCantidadAciertosSeguidos(){
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }



    /// <summary>
    /// Copies a stored "si" or "no" and uses "no" when the key is absent. An unrecognised stored
    /// string stays in the field as it is, which means OnTriggerEnter2D, checking for "no", then
    /// skips every touch.
    /// </summary>
    public void validarSiEstaEnModoConstructor(){
        if (PlayerPrefs.HasKey("juego_en_modo_constructor")){
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if(juegoEnModoConstructor == "si") {
                juegoEnModoConstructor = "si";
            }
            else if(juegoEnModoConstructor == "no") {
                juegoEnModoConstructor = "no";
            }
            else return;
        }
        else{
               juegoEnModoConstructor = "no";
        }
    }

}
