/*
 * Checks the answer a player picks by walking into a numbered trigger against the product of the
 * multiplication stored on the shared level controller. A match awards coins, hides the parent
 * object, spawns particles, moves to the next operation and extends the streak. A miss costs coins
 * and a life, knocks the player back, resets the streak and shows error feedback. Scores, counters
 * and UI all live on other singletons reached through their instance fields, so this class keeps
 * no running state of its own. After either outcome, if all four number objects are gone or
 * inactive, the level-end check runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado_18RA : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this field, so when several copies exist, the last one to wake is the
    /// one others reach.
    /// </summary>
    public static resultado_18RA instance;
    public GameObject elementoPadre;
    public GameObject particulasTomaNumero;
    public GameObject numero10;
    public GameObject numero12;
    public GameObject numero14;
    public GameObject numero16;
    public int valorAsignado1; // Resultado, respuesta a validar como correcta

    private void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "jugador")
        {
            // The product is read at touch time. For example, 2 × 7 = 14, so only a trigger whose
            // valorAsignado1 is 14 counts as correct.
            int multiplicando = nivelControladorRA.instance.multiplicando;
            int multiplicador = nivelControladorRA.instance.multiplicador;
            int resultadoOperacion = multiplicando * multiplicador;

            if (valorAsignado1 == resultadoOperacion)
            {
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                // After this call, any later touch is compared against the new operation's
                // product, not the one just answered.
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

            //Si no hay hijos activos es porque ya todas fueron tocadas por el jugador
            if ((!numero10 || !numero10.activeSelf) && (!numero12 || !numero12.activeSelf) && (!numero14 || !numero14.activeSelf) && (!numero16 || !numero16.activeSelf))
            {
                // Unity's bool test on an object treats a destroyed or unassigned reference as
                // false, so such a number counts as already taken.
                validarFinalizacionDelNivel();
            }
        }
    }

    private void aumentarPuntos()
    {
        // A hit adds a flat 50 coins, then refreshes the coin counter shown in the UI.
        nivelControladorRA.instance.monedasRecolectadas += 50;
        uiCanvasControladorRA.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        // The particles spawn at the character model's position and rotation, not at this trigger.
        Instantiate(particulasTomaNumero, jugadorControladorRA.instance.modeloPersonaje.transform.position, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);

        // Reproducir efecto sonido acierto
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControladorRA.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        nivelControladorRA.instance.mostrarSiguienteOperacion();
        uiCanvasControladorRA.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControladorRA.instance.cantidadAciertosSeguidos += 1;

        switch (nivelControladorRA.instance.cantidadAciertosSeguidos)
        {
            // Only streak counts of exactly 4, 7 and 9 raise the motivation flag. Counts in
            // between or above 9 leave it unchanged.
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

    private void restarPuntos()
    {
        // Coins never go below zero: 25 becomes 15, while 7 drops to 0 instead of -3.
        if (nivelControladorRA.instance.monedasRecolectadas >= 10)
        {
            nivelControladorRA.instance.monedasRecolectadas -= 10;
        }
        else
        {
            nivelControladorRA.instance.monedasRecolectadas = 0;
        }

        uiCanvasControladorRA.instance.actualizarContadorMonedasUI();
    }

    private void restarVidasJugador()
    {
        jugadorControlVidasRA.instance.restarVidasAlJugador();
    }



    private void mostrarEfectoPorFalla()
    {
        int multiplicando = nivelControladorRA.instance.multiplicando;
        int multiplicador = nivelControladorRA.instance.multiplicador;
        int resultadoOperacion = multiplicando * multiplicador;

        if (valorAsignado1 == resultadoOperacion)
        {
            elementoPadre.SetActive(false);
        }

        // On a miss the particles spawn 3 units above the character model, higher than on a hit.
        Instantiate(particulasTomaNumero, jugadorControladorRA.instance.modeloPersonaje.transform.position + Vector3.up * 3f, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);

        // Reproducir efecto sonido respuesta errada
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControladorRA.instance.errores++;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        // Any miss sets the streak back to zero, so the 4, 7 and 9 milestones must be reached
        // again.
        nivelControladorRA.instance.cantidadAciertosSeguidos = 0;
    }
    private void validarFinalizacionDelNivel()
    {
        //Si es la ultima tabla =>
        if (SceneManager.GetActiveScene().name == "ARtablaDel2")
        {
            nivelControladorRA.instance.terminarNivel();
        }
    }
}
