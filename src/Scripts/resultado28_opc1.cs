/*
 * An answer option in a multiplication game. When an object tagged "jugador" enters its trigger,
 * it compares valorAsignado1 with the product held by nivelControlador. A match adds coins, plays
 * a flash and sound, counts a hit, moves to the next operation and extends the streak. A mismatch
 * shows the error panel, takes coins and a life, plays an explosion and resets the streak. All
 * shared state lives in singletons, and Start reads a PlayerPrefs flag that can switch the whole
 * check off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado28_opc1 : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so when several options exist it points to the last one that
    /// woke.
    /// </summary>
    public static resultado28_opc1 instance;
    public GameObject elementoPadre;
    public int valorAsignado1;
    /// <summary>
    /// Only the exact value "no" lets collisions be scored; Start replaces this default with the
    /// stored setting.
    /// </summary>
    public string juegoEnModoConstructor = "no";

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
        if (juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                // The product is read at collision time, so it matches the operation currently
                // shown; for example, 6 and 7 give 42.
                int respuestaCorrecta1 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if (valorAsignado1 == respuestaCorrecta1)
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
                    //damos entrada al panel respuesta incorrecta, eliminamos el numero correcto.

                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // Hands the chosen wrong value to eliminarNumeroRespuestaCorrecta before any
                    // penalties are applied.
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




    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void mostrarEfectoPorAcierto()
    {
        // Hiding the parent removes this option from view, which stops the player from touching it
        // again.
        elementoPadre.SetActive(false);

        GameObject efectoDestello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The flash copy is destroyed after 0.55 seconds, so these effects do not pile up.
        Destroy(efectoDestello, 0.55f);

        //efecto de sonido por acierto

        audioControlador.instance.reproducirEfectoDeSonido(14);
    }


    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos ++;
        // Only streak counts 4, 7 and 9 set the motivation flag; other counts, such as 10, leave
        // it as it was.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
            case 7: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
            case 9: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
        }
    }




    private void restarPuntos()
    {
        // Coins never go below zero: 25 becomes 15, and 6 becomes 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10) { nivelControlador.instance.monedasRecolectadas -= 10; }
        else { nivelControlador.instance.monedasRecolectadas = 0; }
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }


    private void mostrarEfectoPorFalla()
    {
        int respuestaCorrecta1 = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado1 == respuestaCorrecta1)
        {
            elementoPadre.SetActive(false);
        }
        GameObject efectoExplosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion copy lasts 0.27 seconds.
        Destroy(efectoExplosion, 0.27f);

        //efecto de sonido por error

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }


    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }



    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    //otros Metodos


    public void validarSiEstaEnModoConstructor()
    {
        // With no stored key the mode stays "no". A stored value other than "si" or "no" is kept
        // as read, and since it is not "no", scoring stays disabled.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no")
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
