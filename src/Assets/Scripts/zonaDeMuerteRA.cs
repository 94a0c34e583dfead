/*
 * A player entering this trigger loses a life through the AR lives controller, and the character's
 * position and rotation are logged.
 */
using UnityEngine;

public class zonaDeMuerteRA : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "jugador")
        {
            Vector3 posicionPersonaje = other.transform.position;
            Quaternion rotacionPersonaje = other.transform.rotation;
            Debug.Log("MUERTO ............. Posición del personaje: " + posicionPersonaje.ToString() + ", Rotación del personaje: " + rotacionPersonaje.eulerAngles.ToString());

            Debug.Log("tocado");

            // Forces the count to 1 first, so the call below starts from one life however many
            // were left.
            jugadorControlVidasRA.instance.vidasActuales = 1;

            jugadorControlVidasRA.instance.restarVidasAlJugador();
        }
    }
}
