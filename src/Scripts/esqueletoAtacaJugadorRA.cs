/*
 * On 3D trigger entry by the tagged player, subtracts lives first, then knocks the player back.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class esqueletoAtacaJugadorRA : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "jugador")
        {

            jugadorControlVidasRA.instance.restarVidasAlJugador();
            jugadorControladorRA.instance.rebotarJugadorPorHerida();

        }

    }
}
