/*
 * Handles contact between the player and the second answer choice. While juegoEnModoConstructor is
 * "no", a trigger from a collider tagged "jugador" compares valorAsignado2 with multiplicando
 * times multiplicador. A hit rewards coins, hides the choice behind a flash, counts a hit,
 * advances the operation and extends the streak. A miss costs coins and a life, plays an
 * explosion, counts an error and zeroes the streak. All counters live on
 * nivelControlador.instance, and the miss sound changes with the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado2_opc2 : MonoBehaviour
{
    public static resultado2_opc2 instance;
    public GameObject elementoPadre;
    /// <summary>
    /// Value shown on this choice, set from the Inspector or by other scripts through the public
    /// field.
    /// </summary>
    public int valorAsignado2;
    public string juegoEnModoConstructor = "no";

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            { 
                // The product is computed fresh on each touch. With operands 5 and 9 it is 45, so
                // valorAsignado2 must equal 45 for the hit branch; anything else is a miss.
                int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if(valorAsignado2 == resultado)
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    // This call moves the level controller to new operands, which is why every
                    // check against the old product happens before it.
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else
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
    }

    void aumentarPuntos()
    {
        // Each hit adds 50 coins, e.g. 0 becomes 50, before the counter display is refreshed.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(destello, 0.55f);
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
        // Counts consecutive hits shared across choices. Only the exact values 4, 7 and 9 set
        // mostrarTextoDeMotivacion, so a streak of 5 or 10 leaves the flag untouched.
        nivelControlador.instance.cantidadAciertosSeguidos++;
        if (nivelControlador.instance.cantidadAciertosSeguidos == 4)
        {
            nivelControlador.instance.mostrarTextoDeMotivacion = true;
        }

        if (nivelControlador.instance.cantidadAciertosSeguidos == 7)
        {
            nivelControlador.instance.mostrarTextoDeMotivacion = true;
        }

        if (nivelControlador.instance.cantidadAciertosSeguidos == 9)
        {
            nivelControlador.instance.mostrarTextoDeMotivacion = true;
        }
    }

    void restarPuntos()
    {
        // Subtracts 10 coins without going below zero: 55 becomes 45, and 4 becomes 0.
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
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        int resultado = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if (valorAsignado2 == resultado)
        {
            elementoPadre.SetActive(false);
        }
        GameObject efecto = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The spawned explosion is removed after 0.27 seconds.
        Destroy(efecto, 0.27f);
        
        // The scene named "tablaDel2" plays sound index 22 on a miss, and every other scene plays
        // index 13.
        if(SceneManager.GetActiveScene().name == "tablaDel2")
        {
            audioControlador.instance.reproducirEfectoDeSonido(22);
        }
        else
        {
            audioControlador.instance.reproducirEfectoDeSonido(13);
        }
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    /// <summary>
    /// A miss restarts the streak at 0, so the motivation thresholds count again from the start.
    /// </summary>
    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    public void validarSiEstaEnModoConstructor()
    {
        // The saved string is copied unchanged, so a value such as "si" disables contact handling.
        // A missing key leaves the mode at "no".
        if (PlayerPrefs.HasKey("juego_en_modo_constructor") == true)
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            juegoEnModoConstructor = "no";
        }   
    }

}
