/*
 * Handles the player's attack trigger by tag: enemies are hidden, replaced by a death effect and
 * brought back after a delay, cannons are hidden behind a short explosion, and the final boss
 * loses a life. Hits on enemies and cannons also bounce the player and play a sound through other
 * singletons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zonaAtaqueJugador : MonoBehaviour
{
    public GameObject efectoDeMuerte, explosion1;

    /// <summary>
    /// Percent chance, from 0 to 100, compared in efectoTocarEnemigo.
    /// </summary>
    [Range(0, 100)]
    public float oportunidadCrearColeccionable;

    /// <summary>
    /// Seconds before a hidden enemy reappears; efectoTocarEnemigo sets it to 8 on every hit, so
    /// the inspector value never reaches the wait.
    /// </summary>
    public int tiempoEnReaparecerEnemigo = 15;
    public GameObject coleccionable;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "enemigo1")
        {
            efectoTocarEnemigo(other);
        }
        else if (other.tag == "enemigo2")
        {
            efectoTocarEnemigo(other);
        }
        else if (other.tag == "enemigo3")
        {
            efectoTocarEnemigo(other);
        }
        else if (other.tag == "enemigoEsqueleto")
        {
            efectoTocarEnemigo(other);
        }
        else if (other.tag == "cañon")
        {
            // The parent holding the collider is deactivated and no respawn is scheduled, so
            // cannons stay hidden.
            other.transform.parent.gameObject.SetActive(false);
            float tiempoAnimacion = 0.27f;
            Destroy(Instantiate(explosion1, other.transform.position, other.transform.rotation), tiempoAnimacion);
            jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }
        else if (other.tag == "enemigoFinal")
        {
            enemigoFinal.instance.restarVidasEnemigoFinal();
        }
    }
    public void efectoTocarEnemigo(Collider2D other)
    {
        tiempoEnReaparecerEnemigo = 8;
        // Deactivating the parent hides the whole enemy while the collider reference stays usable
        // for the respawn coroutine.
        other.transform.parent.gameObject.SetActive(false);

        StartCoroutine(reInstanciarEnemigoAplastado(other));
        Instantiate(efectoDeMuerte, other.transform.position, other.transform.rotation);

        jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();
        // posibilidad de crear un coleccionable
        int porcientoAleatorio = Random.Range(0, 100);
        if (porcientoAleatorio <= oportunidadCrearColeccionable)
        {
            Instantiate(coleccionable, other.transform.position + new Vector3(3, 2, 0), other.transform.rotation);
        }
        audioControlador.instance.reproducirEfectoDeSonido(3);
    }
    /// <summary>
    /// Runs on this component, so the enemy only comes back if this object stays active for the
    /// whole wait.
    /// </summary>
    IEnumerator reInstanciarEnemigoAplastado(Collider2D other)
    {
        yield return new WaitForSeconds(tiempoEnReaparecerEnemigo);
        other.transform.parent.gameObject.SetActive(true);
    }
}
