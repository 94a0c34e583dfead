/*
 * Restores an enemy after a delay. instanciarEnemigoCongelado starts a coroutine that waits
 * tiempoEnReaparecerEnemigo seconds and destroys the object passed as enemigoCongelado. Then, if
 * puedeDescongelarEnemigo is still true, it reactivates the given collider's parent and moves it
 * to ubicacionEnemigoCongelado's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemigo1Congelado : MonoBehaviour {

    public static enemigo1Congelado instance;

    public bool puedeDescongelarEnemigo = true;
    public GameObject ubicacionEnemigoCongelado;
    public int tiempoEnReaparecerEnemigo;

    private void Awake() {
        instance = this;
    }

    public void instanciarEnemigoCongelado(GameObject enemigoCongelado, Collider2D enemigoSinCongelar) {
        puedeDescongelarEnemigo = true;

        StartCoroutine(reInstanciarEnemigoCongelado(enemigoCongelado, enemigoSinCongelar));
    }

    IEnumerator reInstanciarEnemigoCongelado(GameObject enemigoCongelado, Collider2D enemigoSinCongelar) {
        yield return new WaitForSeconds(tiempoEnReaparecerEnemigo);
        float x_ejeDeUbicacion = ubicacionEnemigoCongelado.transform.position.x;
        float y_ejeDeUbicacion = ubicacionEnemigoCongelado.transform.position.y;
        Vector3 posicionUbicacionX_Y = new Vector3(x_ejeDeUbicacion, y_ejeDeUbicacion, 0);
        Destroy(enemigoCongelado, 0);

        // The flag is reset to true at each start but only read after the wait, so another script
        // clearing it during the delay keeps the enemy inactive. One shared field serves every
        // pending coroutine.
        if(puedeDescongelarEnemigo == true) {
            enemigoSinCongelar.transform.parent.gameObject.SetActive(true);
            enemigoSinCongelar.transform.position = posicionUbicacionX_Y;
        }
    }
}
