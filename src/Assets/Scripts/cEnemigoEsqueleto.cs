/*
 * Drives a patrolling enemy that walks between two boundary transforms, alternating timed walking
 * phases with randomized pauses, and switches its walk and attack animations. Awake stores the
 * static instance and looks up the Rigidbody2D, child SpriteRenderer and child Animator; Start
 * reads the builder-mode flag and arms the first walking phase. Update runs the cycle only while
 * the answer-options panel is hidden, the level has not ended and builder mode is "no". Trigger
 * enter and exit with the "jugador" tag turn the "atacar" animation parameter on and off.
 */
using UnityEngine;

public class cEnemigoEsqueleto : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so with several skeletons in a scene it holds whichever one ran Awake
    /// last.
    /// </summary>
    public static cEnemigoEsqueleto instance;
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    public float tiempoDeMovimiento;
    public float tiempoDeEspera;
    private float contadorDeMovimientos;
    private float contadorDeEspera;
    public string juegoEnModoConstructor = "no";
    public Transform limiteIzquierdo;
    public Transform limiteDerecho;
    private Rigidbody2D enemigo;
    public SpriteRenderer spriteRendererEnemigo;
    public bool activarAnimacionDeAtaque;
    private Animator animacion;
    private void Awake()
    {
        instance = this;
        enemigo = GetComponent<Rigidbody2D>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
        animacion = GetComponentInChildren<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        validarSiEstaEnModoConstructor();
        // Every run starts walking right for the full tiempoDeMovimiento, whatever
        // caminaParaLaDerecha was set to in the inspector.
        caminaParaLaDerecha = true;
        contadorDeMovimientos = tiempoDeMovimiento;
    }

    // Update is called once per frame
    void Update()
    {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false && nivelControlador.instance.finalizoElNivel == false && juegoEnModoConstructor == "no")
        {
            // If both counters are zero or less, as when tiempoDeMovimiento is 0, neither branch
            // runs and the Rigidbody2D keeps its current velocity.
            if (contadorDeMovimientos > 0f)
            {
                contadorDeMovimientos -= Time.deltaTime;

                if (caminaParaLaDerecha)
                {
                    // Only the X velocity is replaced; Y is carried over so gravity and falls keep
                    // working.
                    enemigo.linearVelocity = new Vector2(velocidadDeDesplazamiento, enemigo.linearVelocity.
                        y);
                    spriteRendererEnemigo.flipX = false;
                    // The turn happens only after the enemy has crossed the limit, so it can pass
                    // it by one frame of travel before heading back.
                    if (transform.position.x > limiteDerecho.position.x)
                    {
                        caminaParaLaDerecha = false;
                    }

                }
                else
                {
                    enemigo.linearVelocity = new Vector2(-velocidadDeDesplazamiento,
                        enemigo.linearVelocity.y);
                    spriteRendererEnemigo.flipX = true;
                    if (transform.position.x < limiteIzquierdo.position.x)
                    {
                        caminaParaLaDerecha = true;
                    }
                }


                if (contadorDeMovimientos <= 0f)
                {
                    // Runs on the frame the walk timer reaches zero; with tiempoDeEspera 2 the
                    // pause lasts between 1.5 and 2.5 seconds.
                    contadorDeEspera = Random.Range(tiempoDeEspera * 0.75f, 
                        tiempoDeEspera * 1.25f);
                }

                animacion.SetBool("debeCaminar",true);
            }
            else if (contadorDeEspera > 0)
            {
                contadorDeEspera -= Time.deltaTime;
                enemigo.linearVelocity = new Vector2(0, enemigo.linearVelocity.y);

                if (contadorDeEspera <= 0f)
                {
                    // With tiempoDeMovimiento 4 the next walk lasts between 3 and 5 seconds,
                    // keeping the current direction.
                    contadorDeMovimientos = Random.Range(tiempoDeMovimiento * 0.75f, 
                        tiempoDeMovimiento * 1.25f);
                }

                animacion.SetBool("debeCaminar", false);
            }
        }
    }

    void movimientoEnemigo(bool detectoJugador)
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            animacion.SetBool("atacar", true);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            animacion.SetBool("atacar", false);
        }
    }
    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // A stored value other than "si" or "no" is kept as is, and because Update compares
            // against "no", such a value also keeps the enemy still.
            this.juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (this.juegoEnModoConstructor == "si")
            {
                this.juegoEnModoConstructor = "si";
            }
            if (this.juegoEnModoConstructor == "no")
            {
                this.juegoEnModoConstructor = "no";
            }
        }
        else
        {
            this.juegoEnModoConstructor = "no";
        }
    }
}
