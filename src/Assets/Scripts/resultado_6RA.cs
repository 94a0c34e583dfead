/*
 * Handles an answer object in the AR level that checks its value when a collider tagged "jugador"
 * enters its trigger. The value is tested against the product of the RA controller's multiplicand
 * and multiplier. A correct pick rewards 50 coins and a hit, hides the object, spawns particles on
 * the character, advances the operation and extends the streak. A wrong pick shows the error icon,
 * passes the value to the answer-removal script, bounces the player, costs 10 coins and a life,
 * records an error, clears the streak and opens the wrong-answer panel. Shared state sits on the
 * RA singletons.
 */
using UnityEngine;

public class resultado_6RA : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake wins this reference.
    /// </summary>
    public static resultado_6RA instance;

    public GameObject elementoPadre;
    public GameObject particulasTomaNumero;
    public int valorAsignado1;

    void Awake ()
    {
        instance = this;
    }

    void OnTriggerEnter (Collider other)
    {
        if(other.tag == "jugador")
        {
            // Read before the operation advances, so the check compares against the question
            // currently shown.
            int resultadoOperacion = nivelControladorRA.instance.multiplicando * nivelControladorRA.instance.multiplicador;

            if(valorAsignado1 == resultadoOperacion)
            {
                aumentarPuntos();

                mostrarEfectoPorAcierto();

                registrarMetricasPorAciertos();

                // Placed after the scoring and effect calls, which therefore still see the current
                // operands.
                siguienteOperacion();

                aumentarCantidadAciertosSeguidos();

                nivelControladorRA.instance.mostrarIconoDeAcierto();
            }
            else
            {
                nivelControladorRA.instance.mostrarIconoDeError();

                eliminarNumeroRespuestaCorrectaRA.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

                jugadorControladorRA.instance.rebotarJugadorPorHerida();

                restarPuntos();

                restarVidasJugador();

                mostrarEfectoPorFalla();

                registrarMetricasPorFalla();

                resetearCantidadAciertosSeguidos();

                nivelControladorRA.instance.mostrarPanelRespuestaErrada();
            }
        }
    }

    void aumentarPuntos()
    {
        nivelControladorRA.instance.monedasRecolectadas += 50;
        uiCanvasControladorRA.instance.actualizarContadorMonedasUI();
    }

    void mostrarEfectoPorAcierto()
    {
        // Deactivating the parent stops this number from being collected twice while it is hidden.
        elementoPadre.SetActive(false);

        Instantiate(particulasTomaNumero, jugadorControladorRA.instance.modeloPersonaje.transform.position, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);


        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    void registrarMetricasPorAciertos()
    {
        nivelControladorRA.instance.aciertos ++;
    }

    void siguienteOperacion()
    {
        nivelControladorRA.instance.mostrarSiguienteOperacion();
        uiCanvasControladorRA.instance.actualizarOperacionMatematicaUI();
    }

    void aumentarCantidadAciertosSeguidos()
    {
        nivelControladorRA.instance.cantidadAciertosSeguidos ++;

        // Only streaks of exactly 4, 7 or 9 raise the motivation flag. Nothing here lowers it.
        switch(nivelControladorRA.instance.cantidadAciertosSeguidos)
        {
            case 4:
            nivelControladorRA.instance.mostrarTextoDeMotivacion = true;
            
            
            break;

            case 7:
            nivelControladorRA.instance.mostrarTextoDeMotivacion = true;
            break;

            case 9:
            nivelControladorRA.instance.mostrarTextoDeMotivacion = true;
            break;
        }
    }

    void restarPuntos()
    {
        // Subtracts 10 but floors at zero: 40 becomes 30, and 3 becomes 0.
        if(nivelControladorRA.instance.monedasRecolectadas >= 10)
        {
            nivelControladorRA.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControladorRA.instance.monedasRecolectadas = 0;
        }

        uiCanvasControladorRA.instance.actualizarContadorMonedasUI();
    }

    void restarVidasJugador()
    {
        jugadorControlVidasRA.instance.restarVidasAlJugador();
    }

    void mostrarEfectoPorFalla()
    {
        // Uses the controller's values as they stand after the preceding error-path calls. The
        // parent is hidden only if this object's value matches that product.
        int resultadoOperacion = nivelControladorRA.instance.multiplicando * nivelControladorRA.instance.multiplicador;
         if(valorAsignado1 == resultadoOperacion)
         {
             elementoPadre.SetActive(false);
         }

        // Raised 3 units above the character model, whereas the success particles appear at its
        // position.
        Instantiate(particulasTomaNumero, jugadorControladorRA.instance.modeloPersonaje.transform.position + Vector3.up * 3f, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);

        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    void registrarMetricasPorFalla()
    {
        nivelControladorRA.instance.errores ++;
    }

    void resetearCantidadAciertosSeguidos()
    {
        nivelControladorRA.instance.cantidadAciertosSeguidos = 0;
    }
}
