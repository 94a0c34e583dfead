/*
 * Subtracts player lives through jugadorControlVidas each time a 2D collider tagged "jugador"
 * enters.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class quitarVidasJugador : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            jugadorControlVidas.instance.restarVidasAlJugador();

        }
    }
}
