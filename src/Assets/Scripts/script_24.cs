using UnityEngine;

public class script_24
    : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            nivelControlador.instance.terminarNivel();
        }
    }
}
