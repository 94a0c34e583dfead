/*
 * Handles the third answer option of a multiplication level. On contact with an object tagged
 * "jugador", valorAsignado3 is checked against multiplicando times multiplicador from
 * nivelControlador. A hit adds 50 coins, hides the option, counts the hit and shows the next
 * operation. A miss subtracts up to 10 coins, removes a life and counts an error. Either way, the
 * "tablaDel2" scene then ends the level. The coin, hit, error and streak counters are fields of
 * the nivelControlador singleton, so every option writes to the same totals. The constructor-mode
 * flag from PlayerPrefs is read in Start and blocks scoring unless it equals "no".
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado18_opc3 : MonoBehaviour
{
    /// <summary>
    /// Static handle; a later Awake in another instance replaces it.
    /// </summary>
    public static resultado18_opc3 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Correct only while it equals the current product, which changes after each hit.
    /// </summary>
    public int valorAsignado3;
    void Awake ()
    {
        instance = this;
    }

    void Start ()
    {
        // Start runs after every Awake, so the singletons it does not touch are already assigned.
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D (Collider2D other)
    {
        //En modo constructor este script no tiene sentido
        if ((juegoEnModoConstructor == "no") && (other.tag == "jugador"))
        {
            // Example: 7 times 8 gives 56; an option with 56 scores and one with 54 takes the
            // error branch.
            int resultadoCorrecto = (nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador);
            if (this.valorAsignado3 == resultadoCorrecto)
            {
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                // Refreshes the operation UI only after nivelControlador has produced the new
                // operation.
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }
            else
            {
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(this.valorAsignado3);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }

            // Ends the level in the "tablaDel2" scene no matter which branch ran.
            validarFinalizacionDelNivel();
        }
    }

    private void aumentarPuntos ()
    {
        // Adds 50 coins per hit.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto ()
    {
        this.elementoPadre.SetActive(false);
        GameObject destello1 = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The hit flash is destroyed after 0.55 seconds.
        Destroy(destello1, 0.550f);
        audioControlador.instance.reproducirEfectoDeSonido(14);

    }

    private void registrarMetricasPorAciertos ()
    {
        nivelControlador.instance.aciertos = nivelControlador.instance.aciertos + 1;
    }

    private void siguienteOperacion ()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
    private void aumentarCantidadAciertosSeguidos ()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = nivelControlador.instance.cantidadAciertosSeguidos + 1;

        // A streak of 4, 7 or 9 raises the motivation flag; a miss resets the count to 0 in
        // resetearCantidadAciertosSeguidos.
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

    private void restarPuntos ()
    {
        // Coins drop by 10 but stop at zero: 30 becomes 20, and 5 becomes 0.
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
    private void restarVidasJugador ()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
    private void mostrarEfectoPorFalla ()
    {
        int resultadoCorrecto = (nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador);
        if (this.valorAsignado3 == resultadoCorrecto)
        {
           this.elementoPadre.SetActive(false); 
        }
        
        GameObject destello2 = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(destello2, 0.270f);

        // Plays clip 22 in the "tablaDel2" scene and clip 13 in every other scene.
        if (SceneManager.GetActiveScene().name == "tablaDel2")
        {
            audioControlador.instance.reproducirEfectoDeSonido(22);
        }else{
            audioControlador.instance.reproducirEfectoDeSonido(13);
        }
       

    }
    private void registrarMetricasPorFalla ()
    {
        nivelControlador.instance.errores = nivelControlador.instance.errores + 1;
    }

    private void resetearCantidadAciertosSeguidos ()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    private void validarFinalizacionDelNivel()
    {
        if (SceneManager.GetActiveScene().name == "tablaDel2")
        {
            nivelControlador.instance.terminarNivel();
        }
    }


    // update de constructor
    public string juegoEnModoConstructor = "no";

    /// <summary>
    /// Reads juego_en_modo_constructor from PlayerPrefs and uses "no" when the key is absent.
    /// </summary>
    public void validarSiEstaEnModoConstructor ()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            // An unrecognised stored value is left as read, which also keeps triggers disabled.
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            } else if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        } else {
            juegoEnModoConstructor = "no";
        }
    }


}
