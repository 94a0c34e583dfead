/*
 * Handles a collectible that reacts to a 3D trigger. When a collider tagged "jugador" enters it,
 * each enabled kind flag (coin, heart, gem) applies its reward through the static instance objects
 * of the level, UI, player, lives and audio controllers. The pickup then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class coleccionablesRA : MonoBehaviour
{
    public bool esUnaMoneda;
    public bool esUnCorazon;
    public bool esUnaGema;
    /// <summary>
    /// Set before Destroy, because Destroy only takes effect after the current frame. Without it,
    /// another trigger entry in that window would grant the reward twice.
    /// </summary>
    bool estaRecolectada;
    public GameObject efectoTomarMoneda;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "jugador" && estaRecolectada == false)
        {

            // The three flags are checked independently. An object with several flags set runs
            // each matching block in the same call.
            if (esUnaMoneda == true)
            {
                nivelControladorRA.instance.monedasRecolectadas += 1;
                uiCanvasControladorRA.instance.actualizarContadorMonedasUI();

                // The effect spawns 1.5 units above the player model, using the model's rotation,
                // not at the pickup's position.
                Instantiate(efectoTomarMoneda, jugadorControladorRA.instance.modeloPersonaje.transform.position + Vector3.up * 1.5f, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);

                audioControlador.instance.reproducirEfectoDeSonido(6);
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if (esUnCorazon == true)
            {
                jugadorControlVidasRA.instance.aumentarVidasAlJugador();
                audioControlador.instance.reproducirEfectoDeSonido(7);
                estaRecolectada = true;
                Destroy(gameObject);
            }

            if (esUnaGema == true)
            {
                // Each gem adds 10, so a count of 20 becomes 30 before the UI counter is
                // refreshed.
                nivelControladorRA.instance.gemasRecolectadas = nivelControladorRA.instance.gemasRecolectadas + 10;
                uiCanvasControladorRA.instance.actualizarContadorGemasUI();


                Instantiate(efectoTomarMoneda, jugadorControladorRA.instance.modeloPersonaje.transform.position + Vector3.up * 1.5f, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);

                audioControlador.instance.reproducirEfectoDeSonido(6);
                estaRecolectada = true;
                Destroy(gameObject);
            }


        }


    }

}
