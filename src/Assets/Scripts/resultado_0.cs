/*
 * Writes a debug log entry when an object tagged "jugador" enters this trigger.
 */
using UnityEngine;

public class resultado_0 : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "jugador")
        {
            Debug.Log("Toca el 0");
        }
    }
}
