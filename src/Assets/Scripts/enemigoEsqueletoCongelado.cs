/*
 * Revives a frozen enemy after a delay. instanciarEnemigoCongelado starts a coroutine that waits,
 * destroys the frozen object, and then, if puedeDescongelarEnemigo is still true, reactivates the
 * original enemy at ubicacionEnemigoCongelado.
 */
using UnityEngine;
using System.Collections;

public class enemigoEsqueletoCongelado : MonoBehaviour
{
    public static enemigoEsqueletoCongelado instance;
    public int tiempoEnReaparecerEnemigo; 

    public GameObject ubicacionEnemigoCongelado;

    /// <summary>
    /// One flag covers every pending wait: setting it false cancels them all, and any new call sets
    /// it true for all of them again.
    /// </summary>
    public bool puedeDescongelarEnemigo = true; 

    void Awake()
    {
        instance = this;
    }

    public void instanciarEnemigoCongelado(GameObject enemigoCongelado, Collider2D enemigoSinCongelar)
    {
        puedeDescongelarEnemigo = true;
        StartCoroutine(reInstanciarEnemigoCongelado(enemigoCongelado, enemigoSinCongelar));
    }

    IEnumerator reInstanciarEnemigoCongelado(GameObject enemigoCongelado, Collider2D enemigoSinCongelar)
    {
        yield return new WaitForSeconds(tiempoEnReaparecerEnemigo);

        // Read after the wait, so the marker's position at that moment is used.
        var x = ubicacionEnemigoCongelado.transform.position.x;
        var y = ubicacionEnemigoCongelado.transform.position.y;
        var vectorUbicacion = new Vector3(x, y, 0);

        Destroy(enemigoCongelado, 0);
        if (puedeDescongelarEnemigo == true)
        {
            // Reactivates the collider's parent object but moves the collider's own transform.
            enemigoSinCongelar.transform.parent.gameObject.SetActive(true);
            enemigoSinCongelar.transform.position = vectorUbicacion;
        }
    }
    
}
