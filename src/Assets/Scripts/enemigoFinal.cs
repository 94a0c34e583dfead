/*
 * Runs the final boss, which uses the same timed walk-and-rest patrol between two detached markers
 * and calls crearBombasEnemigoFinal.instance.instanciarBomba at the end of each walk. It also
 * keeps a life counter that hits reduce, shown through a sprite. Start loads the
 * juegoEnModoConstructor setting, detaches the markers and fills vidasActuales from vidasTotales.
 * Other code calls restarVidasEnemigoFinal on each hit, which refreshes the life sprite whenever
 * it gets past the force-field check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemigoFinal : MonoBehaviour
{
    public static enemigoFinal instance;
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    public float tiempoDeMovimiento, tiempoDeEspera;
    private float contadorDeMovimientos, contadorDeEspera;
    public int vidasTotales, vidasActuales;
    public Transform limiteIzquierdo, limiteDerecho;
    private Rigidbody2D enemigo;
    public SpriteRenderer spriteRendererEnemigo;
    public Sprite[] imagenesVidasEnemigo;
    public SpriteRenderer objetoImagenesVidasEnemigo;
    public GameObject puenteFinal;

    public GameObject efectoDeMuerte;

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
        validarSiEstaEnModoConstructor();
        limiteIzquierdo.parent = null;
        limiteDerecho.parent = null;

        caminaParaLaDerecha = true;

        contadorDeMovimientos = tiempoDeMovimiento;

        // The life sprite is not refreshed here, so it shows the scene's setting until the first
        // hit.
        vidasActuales = vidasTotales;
    }

    // Update is called once per frame
    void Update()
    {
        // Patrol needs juegoEnModoConstructor to be exactly "no", no open answer panel, and an
        // unfinished level.
        if (juegoEnModoConstructor == "no" &&
            uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false &&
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

                // Runs only on the frame the walk counter crosses zero, so instanciarBomba is
                // called once per walk.
                if (contadorDeMovimientos <= 0)
                {
                    contadorDeEspera = Random.Range(tiempoDeEspera * .75f, tiempoDeEspera * 1.25f);//coge el tiempo que va a estar el enemigo en reposo
                    crearBombasEnemigoFinal.instance.instanciarBomba();
                }
            }
            else
            {
                if (contadorDeEspera > 0)
                {
                    contadorDeEspera -= Time.deltaTime;

                    enemigo.linearVelocity = new Vector2(0, enemigo.linearVelocity.y);

                    if (contadorDeEspera <= 0)
                    {
                        // For example, tiempoDeMovimiento 4 gives a walk of 3 to 5 seconds.
                        contadorDeMovimientos = Random.Range(tiempoDeMovimiento * .75f, tiempoDeMovimiento * 1.25f);//coge el tiempo que va a estar el enemigo en movimiento
                    }
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            
        }
    }

    public void actualizarImagenVidasEnemigo()
    {
        // Lives 1 to 5 map to sprite indices 0 to 4, so imagenesVidasEnemigo needs five entries.
        // At 0 the renderer is disabled, and nothing here enables it again. Any other value leaves
        // the sprite as it was.
        switch (vidasActuales)
        {
            case 5:
                objetoImagenesVidasEnemigo.sprite = imagenesVidasEnemigo[4];
                break;
            case 4:
                objetoImagenesVidasEnemigo.sprite = imagenesVidasEnemigo[3];
                break;
            case 3:
                objetoImagenesVidasEnemigo.sprite = imagenesVidasEnemigo[2];
                break;
            case 2:
                objetoImagenesVidasEnemigo.sprite = imagenesVidasEnemigo[1];
                break;
            case 1:
                objetoImagenesVidasEnemigo.sprite = imagenesVidasEnemigo[0];
                break;
            case 0:
                objetoImagenesVidasEnemigo.enabled = false;
                break;
            default:
                
                break;
        }
    }

    

    public void restarVidasEnemigoFinal()
    {
        // While the force field is active the hit is ignored entirely, including the sprite
        // refresh.
        if (campoDeFuerza.instance.campoEnergiaActivo == false)
        {
            // At 1 life: the player is bounced and lives drop to 0. The block below then hides the
            // boss, spawns the effect and bounces the player a second time.
            if (vidasActuales > 0)
            {
                jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();//vuelve al jugador hacia atras
                vidasActuales -= 1;
            }

            // Also runs when called with lives already at 0, repeating the hide, effect, bounce
            // and sound.
            if (vidasActuales <= 0)
            {
                vidasActuales = 0;

                // Deactivates the parent object, which takes this boss and everything else under
                // that parent out of play.
                gameObject.transform.parent.gameObject.SetActive(false);

                GameObject muerteEfecto = Instantiate(efectoDeMuerte, transform.position, transform.rotation); 
                jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();//vuelve al jugador hacia atras

                // The bridge appears only when the active scene is named tablaDel9.
                if (SceneManager.GetActiveScene().name == "tablaDel9")
                {
                    puenteFinal.SetActive(true);
                }

                audioControlador.instance.reproducirEfectoDeSonido(3);
            }

            actualizarImagenVidasEnemigo();
        }
    }

    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // Values other than "si" or "no" are kept unchanged. They fail the "no" check in
            // Update, so the boss does not move.
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else
            {
                if (juegoEnModoConstructor == "no")
                {
                    juegoEnModoConstructor = "no";
                }
            }
        }
        else
        {
            // With no saved key the boss runs as in normal play.
            juegoEnModoConstructor = "no";
        }
    }

    public string juegoEnModoConstructor = "no";
}
