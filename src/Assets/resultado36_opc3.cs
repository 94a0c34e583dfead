/*
 * Scores a 2D multiplication answer on collision. When an object tagged "jugador" enters the
 * trigger while builder mode is off, the assigned value is compared with the product held by the
 * level controller singleton. A match adds coins, hides the parent, advances the operation and
 * grows the streak. A miss costs coins and a life and resets the streak. All score, streak and
 * metric state lives on nivelControlador.instance, which these methods only change before asking
 * the UI to refresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class resultado36_opc3 : MonoBehaviour
{

    /// <summary>
    /// Holds "si" or "no". Collisions are scored only while it equals "no", and Start overwrites it
    /// from PlayerPrefs.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    public GameObject elementoPadre;
    /// <summary>
    /// The answer this object stands for. With multiplicando 4 and multiplicador 7, only
    /// valorAsignado3 == 28 counts as a hit.
    /// </summary>
    public int valorAsignado3;
    /// <summary>
    /// Each Awake overwrites this, so with several copies in a scene it points to whichever awoke
    /// last.
    /// </summary>
    public static resultado36_opc3 instance;
    private void Awake()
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
        if (juegoEnModoConstructor == "no" && other.tag == "jugador") { 
            // The product is recomputed at contact time, so it follows whatever operation is
            // current at that moment.
            int valorMultiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            if (valorAsignado3 == valorMultiplicacion) {
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }
            else{
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
             }
             validarFinalizacionDelNivel();
        }
    }

    private void aumentarPuntos() {
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto() {
        elementoPadre.SetActive(false);
        // The sparkle is spawned at this object's position and removed after 0.55 seconds, even
        // though the parent has just been hidden.
        GameObject destellito = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(destellito, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    //registrar metricas:
    private void registrarMetricasPorAciertos() {
        nivelControlador.instance.aciertos++;
    }
    //siguiente operacion matematica:
    private void siguienteOperacion() {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
    //aumentar variable para el control de los aciertos seguidos
    private void aumentarCantidadAciertosSeguidos() {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Only exact streak counts of 4, 7 and 9 raise the motivation flag. A streak of 5 leaves
        // it as it was, and nothing here clears it.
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
        // Subtracts 10 but never goes below zero: 25 coins become 15, while 6 coins become 0.
        if(nivelControlador.instance.monedasRecolectadas >= 10) {
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        // The counter is refreshed in both branches, so the UI matches the stored coin total.
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void restarVidasJugador() {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    private void mostrarEfectoPorFalla() {
        int valorMultiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        
        if (valorAsignado3 == valorMultiplicacion) {
        elementoPadre.SetActive(false);
        }

        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosion, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla() {
        nivelControlador.instance.errores++;
    }

    private void resetearCantidadAciertosSeguidos() {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    /// <summary>
    /// Runs after every scored hit or miss, but terminarNivel is called only when the active scene
    /// is named "tablaDel4".
    /// </summary>
    private void validarFinalizacionDelNivel() {
        if(SceneManager.GetActiveScene().name == "tablaDel4") {
            nivelControlador.instance.terminarNivel();
        }
    }

    public void validarSiEstaEnModoConstructor() {
        // A missing key means "no". A stored value other than "si" or "no" is kept unchanged, and
        // since scoring requires "no", any such value disables scoring.
        if(PlayerPrefs.HasKey("juego_en_modo_constructor")) {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if(juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else if(juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else {
            juegoEnModoConstructor = "no";
        }
    }
}
