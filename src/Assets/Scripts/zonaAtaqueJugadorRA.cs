/*
 * When this zone touches a collider tagged "enemigoEsqueleto", it disables the enemy's parent
 * object, spawns a death effect above the player model, bounces the player and plays a sound. A
 * coroutine re-enables the enemy after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class zonaAtaqueJugadorRA : MonoBehaviour
{

    public int tiempoEnReaparecerEnemigo = 8;
    public GameObject efectoDeMuerte;


    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "enemigoEsqueleto")
        {
            // Reset to 8 on each hit, so the respawn wait is 8 seconds regardless of the inspector
            // value.
            tiempoEnReaparecerEnemigo = 8;
            other.transform.parent.gameObject.SetActive(false);
            StartCoroutine(reInstanciarEnemigoAplastado(other));
            Instantiate(efectoDeMuerte, jugadorControladorRA.instance.modeloPersonaje.transform.position + Vector3.up * 1.5f, jugadorControladorRA.instance.modeloPersonaje.transform.rotation);
            jugadorControladorRA.instance.rebotarJugadorPorHerida();

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }
    }

    IEnumerator reInstanciarEnemigoAplastado(Collider other)
    {
        yield return new WaitForSeconds(tiempoEnReaparecerEnemigo);
        other.transform.parent.gameObject.SetActive(true);
    }
}
