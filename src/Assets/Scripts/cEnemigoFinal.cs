/*
 * Runs a boss enemy that alternates between patrolling between two boundary transforms and
 * standing still, dropping a bomb through crearBombasEnemigoFinal each time a move phase ends.
 * Movement runs only while constructor mode is "no", the answer-options panel is closed and the
 * level is unfinished. Other scripts reach it through the static instance to call
 * restarVidasEnemigoFinal, which removes a life, bounces the player, refreshes the life sprite
 * and, at zero lives, deactivates the enemy and spawns a death effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cEnemigoFinal : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken enemy of this type.
    /// </summary>
    public static cEnemigoFinal instance;
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    public float tiempoDeMovimiento;
    public float tiempoDeEspera;
    /// <summary>
    /// Phase timers: while this one is positive the enemy walks; once it runs out, contadorDeEspera
    /// drives the pause.
    /// </summary>
    private float contadorDeMovimientos;
    private float contadorDeEspera;
    public int vidasTotales;
    public int vidasActuales;
    /// <summary>
    /// Compared as text; only the exact value "no" lets Update move the enemy.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    public Transform limiteIzquierdo;
    public Transform limiteDerecho;
    private Rigidbody2D enemigo;
    public SpriteRenderer spriteRendererEnemigo;
    public Sprite[] imagenesVidasEnemigo;
    public SpriteRenderer objetoImagenesVidasEnemigo;
    public GameObject puenteFinal;
    public GameObject efectoDeMuerte;
    public bool activarAnimacionDeAtaque;
    private Animator animacion;
    private void Awake()
    {
        instance = this;
        enemigo = GetComponent<Rigidbody2D>();
        // Replaces any inspector assignment with the first SpriteRenderer found on this object or
        // its children.
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
        animacion = GetComponentInChildren<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Desvincular el límite para que no se mueva con el enemigo
        limiteIzquierdo.parent = null;
        limiteDerecho.parent = null;
        caminaParaLaDerecha = true;
        // The wait timer starts at 0, so the first phase is always movement. If tiempoDeMovimiento
        // is 0, neither timer is positive and the enemy never moves.
        contadorDeMovimientos = tiempoDeMovimiento;
        vidasActuales = vidasTotales;
        validarSiEstaEnModoConstructor();
    }

    // Update is called once per frame
    void Update()
    {
        if (juegoEnModoConstructor == "no"
            && uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false && nivelControlador.instance.finalizoElNivel == false)
        {
            if (contadorDeMovimientos > 0f)
            {
                contadorDeMovimientos -= Time.deltaTime;

                if (caminaParaLaDerecha)
                {
                    // Only x is set; y is kept so gravity still acts.
                    enemigo.linearVelocity = new Vector2(velocidadDeDesplazamiento, enemigo.linearVelocity.y);
                    spriteRendererEnemigo.flipX = false;
                    // Direction flips only after the limit has been passed, so the enemy can
                    // overshoot by one frame of travel.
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


                if (contadorDeMovimientos <= 0f)
                {
                    // For example, tiempoDeEspera 2 gives a pause between 1.5 and 2.5 seconds.
                    contadorDeEspera = Random.Range(tiempoDeEspera * 0.75f, tiempoDeEspera * 1.25f);
                    crearBombasEnemigoFinal.instance.instanciarBomba();
                }
            }
            else if (contadorDeEspera > 0)
            {
                contadorDeEspera -= Time.deltaTime;
                enemigo.linearVelocity = new Vector2(0, enemigo.linearVelocity.y);

                if (contadorDeEspera <= 0f)
                {
                    // The next walk keeps the current direction and lasts 0.75 to 1.25 times
                    // tiempoDeMovimiento.
                    contadorDeMovimientos = Random.Range(tiempoDeMovimiento * 0.75f, tiempoDeMovimiento * 1.25f);
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
    }
    public void actualizarImagenVidasEnemigo()
    {
        // Lives 1 to 5 map to sprite index lives minus one, so 3 lives shows
        // imagenesVidasEnemigo[2]. Zero hides the display, and any other value leaves it
        // unchanged.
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
        // While the force field is active, a hit changes nothing, including the life display.
        if (campoDeFuerza.instance.campoEnergiaActivo == false)
        {
            if (vidasActuales > 0)
            {
                jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();
                vidasActuales--;
            }

            // This runs after the decrement, so the hit that goes from 1 to 0 bounces the player
            // twice, here and above.
            if (vidasActuales <= 0)
            {
                vidasActuales = 0;
                transform.parent.gameObject.SetActive(false); // Esto para poder que la animacion de muerte se reproduzca 
                // The effect is a separate object, so it keeps playing after the parent is
                // deactivated.
                GameObject efectoMuerte = Instantiate(efectoDeMuerte, transform.position, transform.rotation);
                jugadorControlador.instance.rebotarJugadorPorAtacarEnemigo();
                // The bridge appears only in the scene named "tablaDel9".
                if (SceneManager.GetActiveScene().name == "tablaDel9")
                {
                    puenteFinal.SetActive(true);
                }
                audioControlador.instance.reproducirEfectoDeSonido(3);
            }
            // Runs after the death step, so at zero lives the display is hidden.
            actualizarImagenVidasEnemigo();
        }
    }
    public void validarSiEstaEnModoConstructor()
    {
        // A missing key falls back to "no". Any other stored value is kept as is, which stops
        // Update from moving the enemy.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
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
