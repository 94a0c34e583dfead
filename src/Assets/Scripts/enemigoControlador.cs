/*
 * Drives a 2D NavMeshAgent enemy that loops through puntosPatrullaje and chases the player when
 * closer than distanciaDetectarJugador. Update skips all work while the answer panel is open or
 * the level has ended. Otherwise it advances the patrol index on reaching the current point, picks
 * the player or that point as the destination, and then flips the x scale to face the target.
 * Awake caches the agent before Start turns off its rotation and up-axis updates.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemigoControlador : MonoBehaviour {

    public static enemigoControlador instance;

    public int distanciaDetectarJugador;
    public bool perseguirJugador;
    public bool caminaParaLaDerecha;

    private int indiceRutaPatrullaje = 0;

    public Transform[] puntosPatrullaje;
    public Transform jugador;

    private NavMeshAgent enemigo;

    private Rigidbody2D rigBodyEnemigo;
    public SpriteRenderer spriteRendererEnemigo;
    private Transform objetivoParaSegir;

    void Awake() {
        instance = this;
        enemigo = GetComponent<NavMeshAgent>();

        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
    }

    void Start() {
        // With these left on, the agent would rotate the transform and align it to its own up
        // axis, which turns a 2D sprite out of its plane.
        enemigo.updateRotation = false;
        enemigo.updateUpAxis = false;
    }

    void Update() {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false && nivelControlador.instance.finalizoElNivel == false) {
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);

            Vector3 ubicacionActualDelEnemigo = new Vector3(transform.position.x, transform.position.y, 0);

            float distanciaEntreJugadorYEnemigo = Vector3.Distance(jugador.position, transform.position);

            // Both positions are rounded to two decimals, so arrival counts once they agree to
            // within rounding at 0.01. For example, 3.456 rounds to 3.46 and matches a point at
            // 3.46.
            Vector3 ubicacionActualDelEnemigoNoRedondeado = new Vector3(Mathf.Round(ubicacionActualDelEnemigo.x * 100f) / 100f, Mathf.Round(ubicacionActualDelEnemigo.y * 100f) / 100f, 0);
            Vector3 ubicacionDelPatrullajeNoRedondeado = new Vector3(Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.x * 100f) / 100f, Mathf.Round(puntosPatrullaje[indiceRutaPatrullaje].position.y * 100f) / 100f, 0);

            if (ubicacionActualDelEnemigoNoRedondeado == ubicacionDelPatrullajeNoRedondeado) {
                // After the last point, the index wraps to 0, so with three points the visiting
                // order is 0, 1, 2, 0.
                if (indiceRutaPatrullaje < (puntosPatrullaje.Length - 1)) {
                    indiceRutaPatrullaje++;

                }else if(indiceRutaPatrullaje == (puntosPatrullaje.Length - 1)) {
                    indiceRutaPatrullaje = 0;
                }
            }
            
            if (distanciaEntreJugadorYEnemigo < distanciaDetectarJugador) {
                perseguirJugador = true;

            }else {
                perseguirJugador = false;
            }

            movimientoEnemigo(perseguirJugador);
            rotarEnemigo();
        }
    }

    private void movimientoEnemigo(bool detectoJugador) {

        if (detectoJugador) {
            enemigo.SetDestination(jugador.position);
            objetivoParaSegir = jugador;

        }else {
            enemigo.SetDestination(puntosPatrullaje[indiceRutaPatrullaje].position);
            objetivoParaSegir = puntosPatrullaje[indiceRutaPatrullaje];
        }
    }

    private void rotarEnemigo() {

        if(transform.position.x > objetivoParaSegir.position.x) {
            caminaParaLaDerecha = false;
            transform.localScale = new Vector2(-1, 1);

        }else {
            caminaParaLaDerecha = true;
            transform.localScale= new Vector2(1, 1);
        }
    }
}
