/*
 * Moves a skeleton enemy between two detached markers in alternating walk and rest periods of
 * randomised length. It raises its attack animation while the player is inside its trigger. Update
 * only advances the cycle while the answer panel is closed and the level is unfinished. Otherwise
 * it skips the cycle and leaves the rigidbody's current velocity untouched.
 */
using UnityEngine;

public class enemigoEsqueleto1_2 : MonoBehaviour
{
    public static enemigoEsqueleto1_2 instance;
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    public float tiempoDeMovimiento, tiempoDeEspera;
    private float contadorDeMovimientos, contadorDeEspera;
    public Transform limiteIzquierdo, limiteDerecho;
    private Rigidbody2D enemigo;
    public SpriteRenderer spriteRendererEnemigo;

    public bool activarAnimacionDeAtaque;
    private Animator animacion;

    void Awake()
    {
        instance = this;
        enemigo = GetComponent<Rigidbody2D>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
        animacion = GetComponentInChildren<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Unparenting leaves the markers at their world positions so they stay put while the enemy
        // moves.
        limiteIzquierdo.parent = null;
        limiteDerecho.parent = null;

        caminaParaLaDerecha = true;

        // The first walk lasts tiempoDeMovimiento exactly. If that is 0, neither counter is ever
        // positive and the enemy never starts.
        contadorDeMovimientos = tiempoDeMovimiento;
    }

    // Update is called once per frame
    void Update()
    {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false &&
           nivelControlador.instance.finalizoElNivel == false)
        {
            if (contadorDeMovimientos > 0)
            {
                contadorDeMovimientos -= Time.deltaTime;

                if (caminaParaLaDerecha == true)
                {
                    //movemos a la derecha
                    enemigo.linearVelocity = new Vector2(velocidadDeDesplazamiento, enemigo.linearVelocity.y);

                    spriteRendererEnemigo.flipX = false;

                    // The marker is checked only while walking toward it, so the turn comes on the
                    // first frame beyond it.
                    if (transform.position.x > limiteDerecho.position.x)
                    {
                        caminaParaLaDerecha = false;
                    }
                }
                else
                {
                    enemigo.linearVelocity = new Vector2(-velocidadDeDesplazamiento, enemigo.linearVelocity.y);

                    spriteRendererEnemigo.flipX = true;


                    if (transform.position.x < limiteIzquierdo.position.x)
                    {
                        caminaParaLaDerecha = true;
                    }
                }

                if (contadorDeMovimientos <= 0)
                {
                    // Drawn when walk time runs out, e.g. tiempoDeEspera 2 gives 1.5 to 2.5
                    // seconds of rest.
                    contadorDeEspera = Random.Range(tiempoDeEspera * .75f, tiempoDeEspera * 1.25f);//coge el tiempo que va a estar el enemigo en reposo
                }
                animacion.SetBool("debeCaminar", true);
            }
            else
            {
                if (contadorDeEspera > 0)
                {
                    contadorDeEspera -= Time.deltaTime;

                    // Only x is cleared, so gravity still acts during the rest.
                    enemigo.linearVelocity = new Vector2(0, enemigo.linearVelocity.y);

                    if (contadorDeEspera <= 0)
                    {
                        // Refills walking time at 75% to 125% of tiempoDeMovimiento, which ends
                        // the rest branch next frame.
                        contadorDeMovimientos = Random.Range(tiempoDeMovimiento * .75f, tiempoDeMovimiento * 1.25f);//coge el tiempo que va a estar el enemigo en movimiento
                    }

                    animacion.SetBool("debeCaminar", false);
                }
            }
        }
    }

    void movimientoEnemigo(bool detectoJugador)
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            // Remains set until OnTriggerExit2D resets it.
            animacion.SetBool("atacar", true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            animacion.SetBool("atacar", false);
        }
    }
}
