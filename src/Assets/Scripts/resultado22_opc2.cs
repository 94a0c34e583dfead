/*
 * Handles one answer choice in a multiplication game. When a collider tagged "jugador" enters this
 * trigger, valorAsignado2 is compared with the product of the shared level controller's
 * multiplicando and multiplicador. A match pays 50 coins, hides the choice, plays a success
 * effect, counts the hit, moves to the next operation and extends the streak. A mismatch takes up
 * to 10 coins, removes a life, plays a failure effect, counts the error and resets the streak.
 * Start first loads a stored mode flag that can switch the whole check off.
 */
using UnityEngine;

/// <summary>
/// The answer value and the parent object come from serialized fields; the static instance gives
/// other scripts access to this component.
/// </summary>
public class resultado22_opc2 : MonoBehaviour
{
    // ==================================== ID CONTROLADORES ===================================
    public static resultado22_opc2 instance;
    // ==================================== FIN =================================================


    // ==================================== ID VARIABLES CONTROLADOR ====================
    [SerializeField] public GameObject elementoPadre;
    // ==================================== FIN ========================================

    // ==================================== ID VARIABLES CONTROLADOR ====================
    [SerializeField] public int valorAsignado2;
    // ==================================== FIN ========================================

    [SerializeField] public string juegoEnModoConstructor = "no";


    // ==================================== ID INICIALIZAR VALORES REFERENCIAS ==========
    void Awake() => ControlarValoresReferencias();
    /// <summary>
    /// Every Awake replaces the static reference, so with several copies in play it refers to the
    /// one that woke last.
    /// </summary>
    void ControlarValoresReferencias() => instance = this;
    // ==================================== FIN ==========================================  



    void Start()
    {
        // The stored flag is loaded once here; because the method is public, another script can
        // call it again to refresh it.
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        // Answering works only while the flag is exactly "no"; "si" or any other text turns
        // contacts into no-ops.
        if(juegoEnModoConstructor == "no")
        {
            // The tag comparison is exact; any other tag is ignored.
            if (other.tag == "jugador")
            {
                int respuestaCorrecta;
                // Example: 6 times 7 gives 42, so only a choice holding 42 counts as correct.
                respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                //--------------------------------------- SI ES RESPUESTA CORRECTA -------
                if (this.valorAsignado2 == respuestaCorrecta)
                {
                    // The product was taken before siguienteOperacion runs, so the check matches
                    // the operation on screen when the player touched this choice.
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
                    // Passes the wrongly chosen value, not the correct product, to the removal
                    // helper.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(this.valorAsignado2);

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





    // ==================================== ACCIONES DE LA RESPUESTA  =============================
    private void aumentarPuntos()
    {
        // Each correct answer adds a flat 50 coins, and the coin counter in the UI is refreshed
        // straight after.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();      
    }

    private void mostrarEfectoPorAcierto()
    {
        // Deactivating the parent also deactivates everything beneath it, so this answered choice
        // disappears.
        elementoPadre.SetActive(false);

        GameObject explosionAprobadaClon;
        explosionAprobadaClon = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The success clone is removed after 0.55 seconds, so effect objects do not pile up.
        Destroy(explosionAprobadaClon, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);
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

        // Only the exact streak counts 4, 7 and 9 raise the motivation flag; counts such as 5, 8
        // or 10 leave it as it is. Nothing here clears the flag.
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
        // The penalty is clamped at zero: 30 coins become 20, but 4 coins become 0 rather than -6.
        if(nivelControlador.instance.monedasRecolectadas >= 10)
            nivelControlador.instance.monedasRecolectadas -= 10;
        else
            nivelControlador.instance.monedasRecolectadas = 0;

        uiControlador.instance.actualizarContadorMonedasUI();
    }
  

    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }



    private void mostrarEfectoPorFalla()
    {

        int respuestaCorrecta;
        // The product is computed again here, and the parent is hidden only if this choice's value
        // equals it at this moment.
        respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;        
        if(valorAsignado2 == respuestaCorrecta)
        {
            elementoPadre.SetActive(false);
        }


        GameObject explosionClon;
        explosionClon = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The failure clone is removed after 0.27 seconds.
        Destroy(explosionClon, 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores ++;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        // Any miss resets the streak to zero, so reaching 4, 7 or 9 again starts from the next
        // hit.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    // ==================================== FIN  ==================================================



    // ================================= FUNCION PARA VALIDAR SI ESTA EN MODO CONSTRUCTOR============
    public void validarSiEstaEnModoConstructor()
    {
        //si existe la key
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            // Both branches assign back the same text they tested, so the stored value is kept;
            // anything other than "si" or "no" also stays and disables answering.
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else
            {
                if(juegoEnModoConstructor == "no")
                {
                    juegoEnModoConstructor = "no";
                }   
            }
        
        }
        else
        {
            //aca en el caso de que nunca hayamos guardado algo, es la primera vez, entonces la variable va a ser null, en este punto la seteare en "no"            
            juegoEnModoConstructor = "no";                        
        }
    }
    // ===========================================  FIN  ==============================================


}
