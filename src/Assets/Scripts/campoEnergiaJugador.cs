/*
 * When a "bala"-tagged collider enters this trigger while the player is crouched ("si"), spawns an
 * explosion at the bullet, plays sound 24 and destroys the effect after 0.14 seconds.
 */
using UnityEngine;

public class campoEnergiaJugador : MonoBehaviour
{
    public GameObject efectoExplosion;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("bala") && jugadorControlador.instance.jugadorEstaAgachado == "si")
        {
            GameObject newShotExplosion = Instantiate(efectoExplosion, other.transform.position, other.transform.rotation);
            audioControlador.instance.reproducirEfectoDeSonido(24);

            Destroy(newShotExplosion, 0.14f);
        }
    }
}
