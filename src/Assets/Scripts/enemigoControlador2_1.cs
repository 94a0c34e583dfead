/*
 * Steers a NavMesh enemy along a repeating route of patrol points on a 2D plane and turns it
 * toward the player once the player is within range. While the answer panel is closed and the
 * level is not finished, Update advances the route index on arrival, then sets the agent's
 * destination, then flips the sprite to face it. The current target is stored in objetivoParaSegir
 * and reused by the facing step and the next frame's arrival check.
 */
using UnityEngine;
using UnityEngine.AI;
using static UnityEngine.GraphicsBuffer;

public class enemigoControlador2_1 : MonoBehaviour
{
    /// <summary>
    /// Whichever instance ran Awake last is the one held here.
    /// </summary>
    public static enemigoControlador2_1 instance;
    public int distanciaDetectarJugador;
    int indiceRutaPatrullaje;

    public bool perseguirJugador;

    public bool caminaParaLaDerecha;

    public Transform[] puntosPatrullaje;
    public Transform jugador;

    NavMeshAgent enemigo;

    Rigidbody2D rigBodyEnemigo;

    public SpriteRenderer spriteRendererEnemigo;

    Transform objetivoParaSegir;

    void Awake()
    {
        instance = this;
        enemigo = GetComponent<NavMeshAgent>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();

    }

    void Start()
    {
        // Prevents the agent from rotating or tilting the transform, keeping the sprite in the 2D
        // plane; facing comes from localScale in rotarEnemigo.
        enemigo.updateRotation = false;
	    enemigo.updateUpAxis = false;
    }

    void Update()
    {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false &&
        nivelControlador.instance.finalizoElNivel == false)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            var posicionEnemigo = transform.position;
            float distanciaEntreJugadorYEnemigo = Vector3.Distance(jugador.position, transform.position);

            // Positions are rounded to hundredths, e.g. 2.004 becomes 2.00, so small drift still
            // counts as having arrived.
            var posicionActualEnemigo = new Vector3(Mathf.Round(posicionEnemigo.x * 100) / 100.0f,
            Mathf.Round(posicionEnemigo.y * 100) / 100.0f, 0);

            var posicionSiguientePatrullaje = new Vector3(Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.x * 100) / 100.0f,
            Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.y * 100) / 100.0f, 0);

            // The second clause needs objetivoParaSegir to be this patrol point, so it never fires
            // while chasing. The rounded match can still advance the index during a chase.
            if (posicionActualEnemigo == posicionSiguientePatrullaje ||
                (objetivoParaSegir == puntosPatrullaje[indiceRutaPatrullaje] && !enemigo.pathPending &&
                enemigo.remainingDistance <= enemigo.stoppingDistance))
            {
                // Three points give the index sequence 0, 1, 2, 0. At least one point is required
                // or the indexing above throws.
                if (indiceRutaPatrullaje < puntosPatrullaje.Length - 1)
                {
                    indiceRutaPatrullaje++;
                }
                else if (indiceRutaPatrullaje == puntosPatrullaje.Length - 1)
                {//Hemos llegado al final del circuito
                    indiceRutaPatrullaje = 0;
                }
            }

            // Chase only when strictly closer than distanciaDetectarJugador; equal distance keeps
            // patrolling.
            if (distanciaEntreJugadorYEnemigo < distanciaDetectarJugador)
            {
                //jugador detectado
                perseguirJugador = true;
            }
            else
            {
                perseguirJugador = false;
            }

            movimientoEnemigo(perseguirJugador);

            // Depends on movimientoEnemigo having set objetivoParaSegir, which is null before the
            // first call.
            rotarEnemigo();
        }
    }

    void movimientoEnemigo(bool detectoJugador)
    {
        if (detectoJugador == true)
        {
            enemigo.SetDestination(jugador.position);

            objetivoParaSegir = jugador;
        }
        else{
            enemigo.SetDestination(puntosPatrullaje[indiceRutaPatrullaje].position);

            objetivoParaSegir = puntosPatrullaje[indiceRutaPatrullaje];
        }
    }

    void rotarEnemigo()
    {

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
