/*
 * Reacts when a 2D collider tagged "jugador" enters this object's trigger by checking whether
 * valorAsignado2 equals nivelControlador's multiplicando times multiplicador. A match adds coins,
 * hides elementoPadre with a sparkle and a sound, counts the hit, advances to the next operation
 * and grows the streak. A mismatch removes coins and a life, plays an explosion, counts the error
 * and zeroes the streak. Scores and counters live on the shared nivelControlador instance. The
 * trigger does nothing unless the PlayerPrefs constructor-mode value resolves to "no".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado21_opc2 : MonoBehaviour
{
    /// <summary>
    /// Lets other scripts reach this component, for example to set valorAsignado2. If a scene has
    /// several copies, the last one to run Awake is the one held here.
    /// </summary>
    public static resultado21_opc2 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Only the exact value "no" lets the trigger react. validarSiEstaEnModoConstructor overwrites
    /// this default in Start.
    /// </summary>
    public string juegoEnModoConstructor= "no";
    /// <summary>
    /// The number this option stands for. It is compared with the current product each time the
    /// player touches the option.
    /// </summary>
    public int valorAsignado2;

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
        if (juegoEnModoConstructor=="no" && other.tag == "jugador")
        {                        
                // The product is read at the moment of contact, so it follows whatever operation
                // nivelControlador holds right then. Example: 6 × 7 gives 42, so only
                // valorAsignado2 = 42 takes the reward branch.
                int valorCorrecto= nivelControlador.instance.multiplicando*nivelControlador.instance.multiplicador;                
                if (valorAsignado2 == valorCorrecto)
                {                        
                        // Coins are added before siguienteOperacion moves on to a new product, and
                        // the streak grows only after that.
                        aumentarPuntos();                
                        mostrarEfectoPorAcierto();
                        registrarMetricasPorAciertos();
                        siguienteOperacion();
                        aumentarCantidadAciertosSeguidos();   
                        nivelControlador.instance.mostrarIconoDeAcierto();             
                }
                else //opción de respuesta errada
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
          

    void aumentarPuntos()
    {
        // Each hit adds a flat 50 coins, and the UI counter is refreshed straight away so the
        // display matches the new total.
        nivelControlador.instance.monedasRecolectadas+=50;
        uiControlador.instance.actualizarContadorMonedasUI(); 
    }
    void mostrarEfectoPorAcierto()
    {
        
        
        // Hiding elementoPadre takes the option out of play. The sparkle is a separate instance at
        // this position that Destroy removes after 0.55 seconds.
        elementoPadre.SetActive(false);
        GameObject destello= Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        float tiempoParaDestruirDestello= 0.55f;
        Destroy(destello,tiempoParaDestruirDestello);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }
          
    void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }
    void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();

    }
    void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Sets the motivation flag only when the streak reaches exactly 4, 7 or 9. Going from 7 to
        // 8 leaves the flag as it was, and streaks past 9 never set it here.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4:
            nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;
            case 7:
            nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;
            case 9:
            nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;
        }
    }
    void restarPuntos()
    {
          // Takes 10 coins but never goes below zero: 25 becomes 15, while 7 becomes 0.
          if (nivelControlador.instance.monedasRecolectadas >= 10)
              {
                  nivelControlador.instance.monedasRecolectadas -= 10;
              }
              else
              {
                  nivelControlador.instance.monedasRecolectadas = 0;
              }   

              uiControlador.instance.actualizarContadorMonedasUI();  
    }
    void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();  
    }
    void mostrarEfectoPorFalla()
    {                             
        int valorCorrecto= nivelControlador.instance.multiplicando*nivelControlador.instance.multiplicador;                
        if (valorAsignado2 == valorCorrecto)
        {
                        
            elementoPadre.SetActive(false);
           
        }

        // The explosion spawns at this option's position and is destroyed after 0.27 seconds.
        // Sound effect 13 plays with it, where a hit plays 14.
        GameObject destelloExplosion= Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        float tiempoParaDestruirDestello= 0.27f;
        Destroy(destelloExplosion,tiempoParaDestruirDestello);
        audioControlador.instance.reproducirEfectoDeSonido(13);
        
    }
    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }
    void resetearCantidadAciertosSeguidos()
    {
        // One miss resets the whole streak, so the 4, 7 and 9 motivation steps start over from
        // zero.
        nivelControlador.instance.cantidadAciertosSeguidos=0;
    }
     public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // The stored string is kept exactly as read. Any value other than "si" or "no" passes
            // through the switch unchanged and, because it is not "no", keeps the trigger
            // inactive.
            juegoEnModoConstructor= PlayerPrefs.GetString("juego_en_modo_constructor");
                switch(juegoEnModoConstructor)
                {
                case "si":
                juegoEnModoConstructor="si";
                break;
                case "no":
                juegoEnModoConstructor="no";
            break;
                }
        }
        else
        {
            // With no saved key, the game counts as normal play and touches are handled.
            juegoEnModoConstructor="no";
        }
    }
    
}
