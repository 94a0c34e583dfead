using UnityEngine;

public class habilitarEnemigoFinal : MonoBehaviour
{
    public GameObject enemigoFinal; // este es el campo que debe contener la referencia al enemigo que aparece en la pelea final

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            enemigoFinal.SetActive(true); // activamos el objeto que representa el enemigo final
            audioControlador.instance.reproducirMusicaEnemigoFinal();
        }
    }
}
