/*
 * Spawns randomly chosen, randomly scaled prefabs just past the right edge of the view at random
 * intervals. Each frame it also slides every object carrying the configured tag to the left, and
 * destroys it once it leaves the view on the left. Update drives both steps through a countdown
 * timer that Start seeds, and both rely on the main camera cached in Start.
 */
using UnityEngine;

public class desplazarObjetos : MonoBehaviour
{
    public GameObject[] objetos;
    public float tiempoMinimoSpawn = 5f;
    public float tiempoMaximoSpawn = 10f;
    public float velocidadMovimiento = 1f;
    public float escalaMinima = 0.3f;
    public float escalaMaxima = 1.0f;

    public string tipoObjetoEnReferencia;

    private Camera camara;
    private float tiempoParaSpawn;

    void Start()
    {
        camara = Camera.main;
        // The first spawn comes after a delay between the minimum and the maximum, for example 5
        // to 10 seconds with the defaults.
        tiempoParaSpawn = Random.Range(tiempoMinimoSpawn, tiempoMaximoSpawn);
    }

    void Update()
    {
        tiempoParaSpawn -= Time.deltaTime;

        if (tiempoParaSpawn <= 0f)
        {
            SpawnObjeto();
            tiempoParaSpawn = Random.Range(tiempoMinimoSpawn, tiempoMaximoSpawn);
        }

        MoverObjetos();
    }

    void SpawnObjeto()
    {
        GameObject objeto = objetos[Random.Range(0, objetos.Length)];
        // Objects spawn below the origin, somewhere between y -10 and -7.
        float yPosition = Random.Range(-10f, -7f);
        // For an orthographic camera at x 0 with size 5 and aspect 16:9, half the visible width is
        // 5 × 1.78 ≈ 8.9, so objects appear at x ≈ 8.9.
        Vector3 spawnPosition = new Vector3(camara.transform.position.x + camara.orthographicSize * camara.aspect, yPosition, 0f);
        GameObject objetoInstanciado = Instantiate(objeto, spawnPosition, Quaternion.identity);

        float escalaAleatoria = Random.Range(escalaMinima, escalaMaxima);
        objetoInstanciado.transform.localScale = new Vector3(escalaAleatoria, escalaAleatoria, escalaAleatoria);
    }

    void MoverObjetos()
    {
        // This moves every object with this tag, whether or not this component spawned it.
        foreach (GameObject objeto in GameObject.FindGameObjectsWithTag(tipoObjetoEnReferencia))
        {
            if (objeto != null && objeto.transform != null)
            {
                objeto.transform.Translate(Vector3.left * velocidadMovimiento * Time.deltaTime);

                // Para cámara perspectiva
                if (!camara.orthographic)
                {
                    if (camara.WorldToViewportPoint(objeto.transform.position).x < 0f)
                    {
                        Destroy(objeto);
                    }
                }
                // Para cámara ortogonal
                else
                {
                    if (objeto.transform.position.x < camara.transform.position.x - camara.orthographicSize * camara.aspect)
                    {
                        Destroy(objeto);
                    }
                }
            }
        }
    }
}
