/*
 * Moves a 2D enemy with a NavMeshAgent. Each frame it chases the player when the player is within
 * distanciaDetectarJugador, and otherwise walks its patrol points in a loop. Update picks the mode
 * and advances the route. movimientoEnemigo sets the agent destination and stores the target in
 * objetivoParaSegir. rotarEnemigo then reads that field, so it must run after movimientoEnemigo.
 * Nothing moves while the answer panel is open or the level is finished.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemigoControlador2_2 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at whichever enemy of this type woke last.
    /// </summary>
    public static enemigoControlador2_2 instance;

    public int distanciaDetectarJugador;
    int indiceRutaPatrullaje;
    public bool perseguirJugador;
    public bool caminaParaLaDerecha;
    public Transform[] puntosPatrullaje;
    public Transform jugador;
    private NavMeshAgent enemigo;
    private Rigidbody2D rigBodyEnemigo;
    public SpriteRenderer spriteRendererEnemigo;
    private Transform objetivoParaSegir;

    private void Awake()
    {
        instance = this;
        enemigo = GetComponent<NavMeshAgent>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
    }

    void Start()
    {
        // Stops the agent from rotating the transform or changing its up axis, which a sprite
        // moving in the XY plane needs.
        enemigo.updateRotation = false;
        enemigo.updateUpAxis = false;
    }

    void Update()
    {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta || nivelControlador.instance.finalizoElNivel)
            return;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        float distanciayJugador = Vector3.Distance(jugador.position, transform.position);

        // Both positions are rounded to two decimals before comparing; for example, x 3.456
        // becomes Round(345.6) / 100 = 3.46. A point counts as reached only when both rounded
        // coordinates match exactly. puntosPatrullaje needs at least one point, because it is
        // indexed every frame.
        Vector3 posicionActual = new Vector3(Mathf.Round(transform.position.x * 100) / 100, Mathf.Round(transform.position.y * 100) / 100, 0);
        Vector3 posicionObjetivo = new Vector3(Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.x * 100) / 100, Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.y * 100) / 100, 0);

        if (posicionActual == posicionObjetivo)
        {
            // Steps to the next point, and wraps from the last one back to index 0.
            if (indiceRutaPatrullaje < puntosPatrullaje.Length - 1)
            {
                indiceRutaPatrullaje++;
            }
            else if (indiceRutaPatrullaje == puntosPatrullaje.Length - 1)
            {
                indiceRutaPatrullaje = 0;
            }
        }

        // The comparison is strict, so a player at exactly the detection distance is not chased.
        if (distanciayJugador < distanciaDetectarJugador)
        {
            perseguirJugador = true;
        }
        else
        {
            perseguirJugador = false;
        }

        movimientoEnemigo(perseguirJugador);
        rotarEnemigo();
    }

    void movimientoEnemigo(bool detectoJugador)
    {
        if (detectoJugador) // nuestro enemigo detecto la presencia del jugador
        {

            enemigo.SetDestination(jugador.position);
            objetivoParaSegir = jugador;

        }
        else
        {

            enemigo.SetDestination(puntosPatrullaje[indiceRutaPatrullaje].position);
            objetivoParaSegir = puntosPatrullaje[indiceRutaPatrullaje];

        }
    }

    void rotarEnemigo()
    {
        // A target to the left flips the sprite with an x scale of -1; an equal x counts as facing
        // right.
        if (transform.position.x > objetivoParaSegir.position.x)
        {

            caminaParaLaDerecha = false;
            transform.localScale = new Vector2(-1, 1);

        }
        else
        {
            caminaParaLaDerecha = true;
            transform.localScale = new Vector2(1, 1);
        }
    }
}
