/*
 * Judges the player's contact with one answer option. When an object tagged "jugador" enters its
 * 2D trigger, it compares valorAsignado1 with the product of nivelControlador's multiplicando and
 * multiplicador. Equality rewards the player with coins, a flash, a sound, a hit count, the next
 * operation and a longer streak. Inequality shows the error panel, costs coins and a life, and
 * plays an explosion, records an error and zeroes the streak. Everything is skipped unless the
 * builder-mode text loaded in Start is exactly "no".
 */
using UnityEngine;
using UnityEngine.Playables;
public class resultado25_opc1 : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake, so setup code that runs later (in Start, for instance) can write
    /// valorAsignado1 through resultado25_opc1.instance; with more than one copy in a scene, the
    /// last to wake wins.
    /// </summary>
    public static resultado25_opc1 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Contacts are handled only while this is exactly "no"; Start replaces the inspector value
    /// with the stored setting.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    /// <summary>
    /// Value shown by this option; a contact compares it against the product computed at the moment
    /// of contact.
    /// </summary>
    public int valorAsignado1;


    void Awake()
    {
      instance = this;  
    }

    // Start is called before the first frame update
     void Start()
    {        
        validarSiEstaEnModoConstructor();        
    }

    void OnTriggerEnter2D(Collider2D other)
    {        
        if(juegoEnModoConstructor == "no"){      
            if(other.tag == "jugador"){                             
                // Uses the current operation each time, for example 7 times 3 gives 21, so a stale
                // value in valorAsignado1 counts as a miss.
                int resultadoDemulticaion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if(valorAsignado1 == resultadoDemulticaion){                    
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();                    
                    registrarMetricasPorAciertos();                                        
                    siguienteOperacion();                    
                    aumentarCantidadAciertosSeguidos();                                      
                    nivelControlador.instance.mostrarIconoDeAcierto();
                    }else{                                        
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
    }

    /// <summary>
    /// A hit adds 50 coins to the shared total and refreshes the on-screen counter.
    /// </summary>
    void aumentarPuntos(){          
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

     void mostrarEfectoPorAcierto(){        
        //metodo para que se desvanezca la opci贸n del resultado correcto        
        elementoPadre.SetActive(false); //cuando obtenga la respuesta aplico efecto de desvanecimiento del icono de conejos.
        GameObject accVFX = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The success flash is destroyed after 0.55 seconds.
        Destroy(accVFX, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos(){
        nivelControlador.instance.aciertos++;
    }

    void siguienteOperacion(){
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos(){
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // Only a streak of exactly 4, 7 or 9 raises the motivation flag; other counts leave it
        // untouched, and nothing here lowers it.
        switch(nivelControlador.instance.cantidadAciertosSeguidos){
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
    /// A miss costs 10 coins with a floor of zero: 12 becomes 2, and 8 becomes 0.
    /// </summary>
    void restarPuntos(){
        if(nivelControlador.instance.monedasRecolectadas >= 10){
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10; 
        }else {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void restarVidasJugador(){
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
    
    void mostrarEfectoPorFalla(){
        // Checks the live product once more; only when it matches is the option's parent hidden.
        int resultadoDemulticaion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado1 == resultadoDemulticaion){
            elementoPadre.SetActive(false); //cuando obtenga la respuesta aplico efecto de desvanecimiento del icono de conejos.
        }        
        GameObject exp = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion is destroyed after 0.27 seconds.
        Destroy(exp, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    void registrarMetricasPorFalla(){
        nivelControlador.instance.errores++;
    }

    void resetearCantidadAciertosSeguidos() {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }




    /// <summary>
    /// Loads the builder-mode text from PlayerPrefs. A missing key means "no", while any other
    /// stored text stays unchanged and keeps OnTriggerEnter2D inactive.
    /// </summary>
    public void validarSiEstaEnModoConstructor(){                       
        if(PlayerPrefs.HasKey("juego_en_modo_constructor")){
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if(juegoEnModoConstructor == "si"){
                juegoEnModoConstructor = "si";               
            }

            if(juegoEnModoConstructor == "no"){
                juegoEnModoConstructor = "no";                
            }
        }else{
            juegoEnModoConstructor = "no";
        }
    }
}
