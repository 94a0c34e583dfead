using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// esta clase es responsable de controlar el jugador analizando el movimiento y los saltos y todo lo relacionado a el
/// </summary>
public class jugadorControlador : MonoBehaviour
{
    public static jugadorControlador instance; // esta variable se utiliza para que otras clases puedan acceder a las cualidades de jugador controlador como rigidbody2d
    public int velocidadDeMovimiento; // se utiliza este objeto para definir la velocidad de movimiento
    public float fueszaDeSalto; // esta variable define la fuerza de salto en c/s del jugador
    private bool estaEnSuelo; // esta propiedad sirve para comprobar si el personaje esta en el piso
    public bool permitirSaltoDoble; // esta propiedad sirve para limitar el salto doble
    public bool saltarUsandoElBoton; // propiedad para evitar que el salto si se precione el boton solo se permita una vez

    public string jugadorEstaAgachado = "no";
    public float duracionRebote; //esta variable controla la duracion del rebote en segundos
    public float fuerzaRebote; // esta variable controla la velocidad que se aplica al rebote del jugador
    private float contadorTiemporebote; // contador de segundos del rebote del jugador

    public float fuerzaReboteAlAtacarEnemigo;

    public bool detenerMovimiento;

    public bool caminaParaLaDerecha; // esta propiedad puede ser utilizada por las clases del jugador como arma, escudo y demas
    public bool caminoDerecha;
    public bool caminoIzquierda;

    private float rotacionInicial = -175f;
    public Transform detectarColisionSuelo; // esta propiedad sirve para saber con que esta tocando el jugador
    public LayerMask estoEsPiso;
    public SpriteRenderer spriteRendererBolaRobot;
    public float valorMovimientoHorizontalJugador;//esta propiedad guarda la direccion pedida con los botones de movimiento de android
    public Rigidbody2D RbJugador;
    public GameObject[] partesDelJugador;
    public FixedJoystick joystick; // este campo se utiliza para identificar cuando el usuario es movimiento para la derecha  o izquierda con el joystick
    public GameObject campoDeFuerzaJugador; // este campo es controlado desde el boton defensa de jugador o la tecla del teclado que el usuario decida utilizar
    public GameObject botonDefensaJugador;
    public GameObject botonSaltarJugador;
    private Animator animaciones;
    private Transform transformacion;//esta variable sera usada para girar al robot acuerdo a la direccion que el usuario haya precionado 
    public Transform jugador; 

    public float identificarTeclaPulsada; // este campo guarda la direccion horizontal que el usuario esta pulsando


    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        animaciones = GetComponent<Animator>();
        transformacion = GetComponent<Transform>();
        transformacion.rotation = Quaternion.Euler(0, rotacionInicial, 0);

    }

    // esta funcion sirve para comprobar en cada frame todas las acciones de movimiento del jugador
    // logica del movimiento del jugador (se pueden declarar variables locales cuando se esta dentro de los metodos)
    void Update()
    {
        // While paused or stopped, velocity is zeroed every frame, which includes any vertical
        // fall.
        if (menuPausa.instance.estaPausado == false && detenerMovimiento == false) // verificar si el juego no esta pausado
        {
            // While the rebound counter runs, no input is read, so moverJugador cannot overwrite
            // the knockback velocity.
            if (contadorTiemporebote <= 0) // ejecucion normal del personaje
            {
                moverJugador();
                saltar();
                detectarEntradaTeclado();
                rotarJugador();

                if (saltarUsandoElBoton == true)
                {
                    saltar();
                    // Cleared here so a button press only acts in the frame it was set.
                    saltarUsandoElBoton = false;
                }
            }
            else // se quita tiempo en el contador del rebote
            {
                contadorTiemporebote -= Time.deltaTime;
            }

            controlarAnimaciones();
        }
        else
        {
            RbJugador.linearVelocity = new Vector2(0f, 0f);
        }

        // This is outside the pause check, so Down Arrow crouches and stands even while paused.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            noMoverJugador();
            elJugadorSeAgacha();

        }

        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            elJugadorLevanta();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Si estoy en unity no se va a ver ninguna reaccion porque la aplicacion cliente aun no esta compilada
            Application.Quit();
        }
    }

    // metodo para el movimiento del personaje
    void moverJugador()
    {
        // While crouched, x velocity is not written, so the body keeps whatever horizontal
        // velocity it had.
        if(jugadorEstaAgachado == "no"){
            float direccionHorizontal = Input.GetAxis("Horizontal");
            // Priority is keyboard axis, then on-screen buttons, then joystick. Each later source
            // is used only when the earlier value is exactly 0.
            if (direccionHorizontal == 0f)
            {
                direccionHorizontal = valorMovimientoHorizontalJugador;
            }
            if (direccionHorizontal == 0f && joystick != null)
            {
                direccionHorizontal = joystick.Horizontal;
            }
            // y is kept so gravity and jumps are untouched. With speed 5 and axis 0.5, x velocity
            // is 2.5.
            RbJugador.linearVelocity = new Vector2(velocidadDeMovimiento * direccionHorizontal, RbJugador.linearVelocity.y);
        }
   

    }

    // esto es un metodo que se utilizara tanto para el boton de salto como para la tecla del salto
    public void saltar()
    {
        // Ground check is a 0.2 radius circle on the estoEsPiso layers. It also feeds the
        // "estaEnElSuelo" animator flag.
        estaEnSuelo = Physics2D.OverlapCircle(detectarColisionSuelo.position, 0.2f, estoEsPiso);

        if (estaEnSuelo)
        {

            // Touching ground restores the single air jump.
            permitirSaltoDoble = true; // permitir el salto doble independiente si el usuario acciona la tecla de salto o toca el boton salto 
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || saltarUsandoElBoton)
        {
            if (estaEnSuelo)
            {
                // Vertical velocity is set, not added, so jump height does not depend on the
                // current fall speed.
                RbJugador.linearVelocity = new Vector2(RbJugador.linearVelocity.x, fueszaDeSalto);
            }
            else if (permitirSaltoDoble)
            {
                RbJugador.linearVelocity = new Vector2(RbJugador.linearVelocity.x, fueszaDeSalto);
                permitirSaltoDoble = false;
            }

            // The sound plays on every press, even when neither jump applies.
            audioControlador.instance.reproducirEfectoDeSonido(10);

        }
    }

    void detectarEntradaTeclado()
    {
        identificarTeclaPulsada = Input.GetAxis("Horizontal"); // este metodo es propio de unity


    }

    /// <summary>
    /// este metodo se utiliza para el control del salto de los dispositivos mobile 
    /// </summary>
    public void permitarSaltoDesdeBoton()
    {
        // On-screen input is ignored unless constructor mode is exactly "no".
        if (validarModoConstructor.instance.juegoEnModoConstructor == "no")
        {
            saltarUsandoElBoton = true;
        }
    }

    void rotarJugador()
    {

        float direccionDeGiro;
        // identificarTeclaPulsada comes only from the keyboard axis, so button or joystick
        // movement does not change the facing. The Y angles used are 110 moving right, 140 idle
        // right, -140 idle left, -110 moving left and -175 before any move.
        if (identificarTeclaPulsada > 0) // esta condicion se usa cuando el jugador presiona la direccion derecha
        {
            direccionDeGiro = 110f;
            caminaParaLaDerecha = true;
            caminoDerecha = true;
            caminoIzquierda = false;
            bolaRobotControlador.instance.rotarBolaRobotDerecha(); 
        }
        else if (identificarTeclaPulsada == 0) // esta condicion se usa cuando el jugador no presiona ninguna direccion
        {
            // The axis reads 0 when idle, so these two flags remember the last direction for the
            // idle facing.
            if (caminoDerecha == true) // si el usuario se detiene se mantiene orientado hacia su ultima posicion ademas cambia el personaje.
            {
                direccionDeGiro = 140f;
                bolaRobotControlador.instance.rotarBolaRobotDerecha();
            }
            else if (caminoIzquierda)// si el usuario se detiene se mantiene orientado hacia su ultima posicion ademas cambia el personaje.
            {
                direccionDeGiro = -140f;
                bolaRobotControlador.instance.rotarBolaRobotIzquierda();
            }
            else // ocurre cuando el jugador apenas inicia empieza mirando a la derecha
            {
                direccionDeGiro = -175f;
                caminaParaLaDerecha = true;
                bolaRobotControlador.instance.rotarBolaRobotDerecha();
            }
        }
        else
        {

            direccionDeGiro = -110f;
            caminaParaLaDerecha = false;
            caminoDerecha = false;
            caminoIzquierda = true;
            bolaRobotControlador.instance.rotarBolaRobotIzquierda();
        }
        transformacion.rotation = Quaternion.Euler(0, direccionDeGiro, 0);
    }

    void controlarAnimaciones()
    {

        animaciones.SetFloat("velocidadMovimiento", System.Math.Abs(RbJugador.linearVelocity.x));
        animaciones.SetBool("estaEnElSuelo", estaEnSuelo);
    }

    /// <summary>
    /// este metodo sirve para lograr que el jugador rebote cuando este herido
    /// </summary>
    public void rebotarJugadorPorHerida()
    {
        // The push goes against the key being held. With a right key the velocity becomes (-2,
        // fuerzaRebote). With no key held, only the counter is set and velocity is unchanged.
        contadorTiemporebote = duracionRebote;

        if (identificarTeclaPulsada > 0f)
        {
            RbJugador.linearVelocity = new Vector2(-2f, fuerzaRebote);
        }
        else
        {
            if (identificarTeclaPulsada < 0f)
            {
                RbJugador.linearVelocity = new Vector2(2f, fuerzaRebote);
            }
        }
    }

    public void rebotarJugadorPorAtacarEnemigo()
    {
        // Keeps x and replaces y.
        RbJugador.linearVelocity = new Vector2(RbJugador.linearVelocity.x, fuerzaReboteAlAtacarEnemigo);
    }

    // con este metodo el jugador identifica cuando esta en coontacto con un plataforma movil
    void OnTriggerEnter2D(Collider2D other)
    {
        // Parenting makes the player move with the platform transform. Exit removes the parent
        // again.
        if (other.tag == "plataformaMovil")
        {

            // se le asigna el transform de la plataforma encontrada al jugador
            transform.parent = other.transform;

        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "plataformaMovil")
        {

            // el jugador ya no tiene parent
            transform.parent = null;

        }
    }

    //---------------------------------codigo para el juego en mobile ------------------------
    /// <summary>
    /// Este metodo lo utiliza la clase jugador cuando se pulsa el sprite en modo android
    /// </summary>
    public void moverJugadorParalaDerecha()
    {
        if (validarModoConstructor.instance.juegoEnModoConstructor == "no")
        {
            valorMovimientoHorizontalJugador = 1f; //indica que el jugador se quiere mover a la derecha con el boton

        }
    }

    public void moverJugadorParaIzquierda()
    {
        if (validarModoConstructor.instance.juegoEnModoConstructor == "no")
        {
            valorMovimientoHorizontalJugador = -1f; //indica que el jugador se quiere mover a la izquierda con el boton
        }

    }

    /// <summary>
    /// There is no constructor-mode check, so releasing always stops the button movement.
    /// </summary>
    public void noMoverJugador()
    {

        valorMovimientoHorizontalJugador = 0f;

    }

    public void elJugadorSeAgacha()
    {
        if (validarModoConstructor.instance.juegoEnModoConstructor == "no")
        {
            jugadorEstaAgachado = "si";
            campoDeFuerzaJugador.SetActive(true);
            animaciones.SetBool("estaAgachado", true);
        }
    }

    /// <summary>
    /// There is no constructor-mode check, so standing up always works.
    /// </summary>
    public void elJugadorLevanta()
    {

        jugadorEstaAgachado = "no";
        campoDeFuerzaJugador.SetActive(false);
        animaciones.SetBool("estaAgachado", false);
   }

    /// <summary>
    /// este metodo se utiliza en el modo constructor, el jugador no se debe mover cuando se dispara el modo constructor.
    /// </summary>
    public void detenerMovimientoJugador()
    {
         // This zeroes velocity once. Update keeps moving the player unless detenerMovimiento is
         // also set.
         RbJugador.linearVelocity = new Vector2(0f, 0f);
    }

}
