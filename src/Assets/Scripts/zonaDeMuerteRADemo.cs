/*
 * Sends the player back to where it stood at Start whenever it enters this trigger, without
 * touching lives.
 */
using UnityEngine;

public class zonaDeMuerteRADemo : MonoBehaviour
{
    Vector3 posicionJugador;

    void Start()
    {
        posicionJugador = jugadorControladorRA.instance.transform.position;
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "jugador")
        {
            Debug.Log("tocoi");
            jugadorControladorRA.instance.transform.position = posicionJugador;
        }
    }
}
