/*
 * Ends the current level when a collider tagged "jugador" enters this 2D trigger.
 */
using UnityEngine;

public class zonaFinDelNivel : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            nivelControlador.instance.terminarNivel();
        }
    }
}
