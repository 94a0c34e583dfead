/*
 * Spawns a bomb at the placer object's position and, after a delay, replaces it with a short
 * explosion effect and a sound. instanciarBomba creates the bomb and starts the timer coroutine.
 * If destuirBomba removes the bomb before the timer ends, the coroutine finds it gone and shows no
 * explosion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class crearBombasEnemigoFinal : MonoBehaviour
{
    public static crearBombasEnemigoFinal instance;
    public GameObject quienColocaLaBomba;
    public GameObject[] bombaPrefab;
    public float tiempoVidaBomba;
    public GameObject efectoExplosionBomba;
    private GameObject nuevaBomba;
    /// <summary>
    /// Set on each spawn and cleared when the latest bomb's timer ends; an explosion only fires
    /// while it is true.
    /// </summary>
    public bool existeUnaBombaActiva = true;
    void Awake(){
        instance = this;
    }
    public void instanciarBomba(){
        float xPosition = quienColocaLaBomba.transform.position.x;
        float yPosition = quienColocaLaBomba.transform.position.y ;
        Vector3 spawnPosition = new Vector3(xPosition, yPosition, 0f);
        nuevaBomba = Instantiate(bombaPrefab[0], spawnPosition, Quaternion.identity);
        existeUnaBombaActiva = true;
        StartCoroutine(mostrarEfectoExplosion(tiempoVidaBomba,spawnPosition));

    }
    public void destuirBomba(float tiempoVida){
        // Also changes the delay that later instanciarBomba calls pass to the coroutine.
        tiempoVidaBomba = tiempoVida;
        Destroy(nuevaBomba, tiempoVidaBomba);   
    }
    private IEnumerator mostrarEfectoExplosion(float tiempoVida, Vector3 posicionSpawn)
    {
        // Esperar el tiempo de vida de la bomba
        GameObject bomba = nuevaBomba;
        yield return new WaitForSeconds(tiempoVida);
        // bomba was captured before the wait, so this checks the bomb this call spawned; a
        // destroyed bomb compares equal to null under Unity's overload.
        if (existeUnaBombaActiva && bomba!= null)
        {
            Vector3 posicionBomba = bomba.transform.position;
            Vector3 posicionExplosion = new Vector3(posicionBomba.x, posicionBomba.y + 2, posicionBomba.z);
            GameObject efectoExplosion = Instantiate(efectoExplosionBomba, posicionExplosion, Quaternion.identity);
            audioControlador.instance.reproducirEfectoDeSonido(12);
            // Destruir la bomba y el efecto de explosión después de un tiempo
            Destroy(bomba,0);
            Destroy(efectoExplosion,0.25f);
        }
        // Only the coroutine of the newest bomb clears the flag, so an older timer cannot switch
        // off a newer bomb's explosion.
        if (object.ReferenceEquals(bomba, nuevaBomba))
        {
            existeUnaBombaActiva = false;
        }
    }
}
