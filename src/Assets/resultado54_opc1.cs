/*
 * Acts as one answer option in a multiplication game. When the player touches it, it checks
 * whether its assigned value equals the product of the current multiplicando and multiplicador
 * held by nivelControlador. A hit adds coins, hides the option, counts a hit, advances to the next
 * operation and extends the streak. A miss removes coins and a life, counts an error and resets
 * the streak. Builder mode is read from PlayerPrefs in Start, and while it is active, touches do
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class resultado54_opc1 : MonoBehaviour 
{
    /// <summary>
    /// Each Awake overwrites this, so when several options exist in a scene it points to whichever
    /// one awoke last.
    /// </summary>
    public static resultado54_opc1 instance;

    /// <summary>
    /// Start replaces this value from PlayerPrefs. Only the exact string "no" lets a touch score.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    public GameObject elementoPadre;
    /// <summary>
    /// This is the number the option represents. With multiplicando 6 and multiplicador 4, only a
    /// value of 24 counts as a hit.
    /// </summary>
    public int valorAsignado1;

    private void Awake() 
    {
        instance = this;    
    }

    private void Start() 
    {
        validarSiEstaEnModoConstructor();
    }

    // declancar el evento Trigger cuando hay una colision entre el jugador y un objeto quieto 
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(juegoEnModoConstructor == "no")
        {
            if(other.tag == "jugador") 
            {
                // The product is read again on every touch, so it always reflects the operation
                // that is currently shown.
                int multiplicacionGlobal = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                if(valorAsignado1 == multiplicacionGlobal)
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
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }

                // This runs after both a hit and a miss, so the level can end on either outcome.
                validarFinalizacionDelNivel();
            }
        }
    }

    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas += 50;

        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        // eliminar el elemento donde estaba el objeto actual
        elementoPadre.SetActive(false);

        // mostrar el efecto destello al eliminar el elemento (Objeto)
        GameObject tempp = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The flash clone destroys itself after 0.55 seconds, so spawned effects do not pile up.
        Destroy(tempp, 0.55f);

        // mostrar sonido de acierto
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos += 1;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();

        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos+=1;

        // Only streak values of exactly 4, 7 and 9 set the motivation flag. Other counts leave it
        // as it is, and nothing here clears it.
        switch(nivelControlador.instance.cantidadAciertosSeguidos)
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
        // The coin total is floored at zero rather than going negative. For example, 25 coins
        // become 15, while 7 coins become 0.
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
        int multiplicacionGlobal = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // si no se va a eliminar condicion nueva
        if(valorAsignado1 == multiplicacionGlobal)
        {
            elementoPadre.SetActive(false);
        }
        
        // mostrar el efecto explocion al eliminar el elemento (Objeto)
        GameObject tempp = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion lasts 0.27 seconds, roughly half as long as the hit flash.
        Destroy(tempp, 0.27f);

        // mostrar sonido de error
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores += 1;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    private void validarFinalizacionDelNivel()
    {
        string nombreDeLaEscenaActual = SceneManager.GetActiveScene().name;

        // Touching an option ends the level only in the scene named "tablaDel6". In any other
        // scene this method has no effect.
        if(nombreDeLaEscenaActual == "tablaDel6")
        {
            nivelControlador.instance.terminarNivel();
        }
    }

    // validar si el juego esta en modo constructor para determinar si al interactuar con los objetos se reproducen sonidos
    // de acierto, error y/o cualquier otra accion para puntos en el juego
    public void validarSiEstaEnModoConstructor()
    {
        // A stored value other than "si" or "no" is kept unchanged. Because the trigger checks for
        // "no", such a value also turns scoring off.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if(juegoEnModoConstructor == "si") // el juego esta en modo constructor
            {
                juegoEnModoConstructor = "si";
            }
            else if(juegoEnModoConstructor == "no") // el juego esta jugando normalmente
            {
                juegoEnModoConstructor = "no";
            }
        } 
        else //el juego esta jugando normalmente
        {
            // When the key has never been saved, the game defaults to normal play.
            juegoEnModoConstructor = "no";
        }
    }
}
