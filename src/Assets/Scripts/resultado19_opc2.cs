/*
 * Does the same job as resultado19_opc1, for slot 1. When an object tagged "jugador" enters its
 * trigger, it checks valorAsignado2, set by resultado19's Start, against multiplicando ×
 * multiplicador from nivelControlador. Right answers add 50 coins, count a hit, extend the streak
 * and request the next operation. Wrong ones subtract up to 10 coins, take a life, count an error
 * and clear the streak. The construction-mode string read in Start gates all of this.
 */
using UnityEngine;

public class resultado19_opc2 : MonoBehaviour
{
    /// <summary>
    /// resultado19 writes valorAsignado2 through this reference, so Awake must have run before
    /// resultado19's Start.
    /// </summary>
    public static resultado19_opc2 instance;
    public GameObject elementoPadre;//el padre donde esta el numero y su padre debe contener el sprite renderer y el box collider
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
                // Read at touch time rather than stored, e.g. 8 × 5 = 40, so a value written by
                // resultado19 for an older operation is judged against the new product.
                int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                if (valorAsignado2 == respuestaCorrecta)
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
                    // Receives the wrong value that was touched, not the correct product.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    // Mostrar el Panel si hay error
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }
            }
        }


    }

    void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false); // desaparecer elemento
        GameObject destello;
        destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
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
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Streak thresholds: going from 3 to 4, 6 to 7 or 8 to 9 raises the motivation flag, while
        // a count of 10 or more never does.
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

    void restarPuntos()
    {
        // Example: 4 coins drop to 0 rather than to -6, and 10 coins drop to exactly 0 through the
        // first branch.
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
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        // Called only from the wrong-answer branch, where valorAsignado2 differed from the product
        // just computed in OnTriggerEnter2D; the explosion effect is destroyed after 0.27 s.
        if (valorAsignado2 == respuestaCorrecta)
        {
            elementoPadre.SetActive(false); // desaparecer elemento
        }

        GameObject destelloError;
        destelloError = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(destelloError, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    public void validarSiEstaEnModoConstructor()
    {
        // Without the key, touches are enabled; with it, touches are enabled only if the stored
        // text is exactly "no".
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
