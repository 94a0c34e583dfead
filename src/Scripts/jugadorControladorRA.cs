/*
 * Moves the player's CharacterController from an on-screen joystick each frame, relative to the
 * body's facing. It adds jumps and scaled gravity and turns the visible model toward the movement.
 * Movement is skipped while the pause menu is open or while detenerMovimiento is set. Other states
 * replace normal input: a hurt timer pushes the player along the model's forward, and a stop flag
 * leaves only gravity. The velocity in direccionMovimiento persists between frames so that gravity
 * accumulates. Other scripts trigger button jumps, hurt and knockback, and blink partesDelJugador.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Audio;


public class jugadorControladorRA : MonoBehaviour
{
    public static jugadorControladorRA instance;
    [SerializeField] FixedJoystick joystick;

    public float fuerzaDeRebote;

    public float velocidadMovimiento = 5;
    public float fuerzaSalto = 1;
    public float fuerzaGravedad = 5;
    public float velocidadRotacion = 5;

    public bool estaHerido;
    public float duracionHerida = 0.5f;
    float contadorDuracionHerida;
    public bool detenerMovimientoPersonaje;

    public bool saltarUsandoElBoton;

    public float duracionRebote;
    public float fuerzaRebote;
    float contadorTiemporebote;

    public bool detenerMovimiento;

    public CharacterController controladorPersonaje;
    public Camera camaraPrincipal;
    public GameObject modeloPersonaje;
    public Animator animacionPersonaje;

    /// <summary>
    /// x is the horizontal push speed while hurt; y is the upward speed applied when hurt starts.
    /// </summary>
    public Vector2 poderHerida;

    /// <summary>
    /// Persistent velocity; only the vertical part survives from one frame to the next during
    /// normal movement.
    /// </summary>
    Vector3 direccionMovimiento;

    public GameObject[] partesDelJugador;

    void Awake()
    {
        instance = this;

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (menuPausa.instance.estaPausado == false && detenerMovimiento == false)
        {
            detectarDireccionMoverPersonaje();
        }



    }

    void detectarDireccionMoverPersonaje()
    {
        if (estaHerido == false && detenerMovimientoPersonaje == false)
        {

            // Keeps the vertical speed so that falling and jumping carry over while the horizontal
            // part is rebuilt from input.
            float yStore = direccionMovimiento.y;
            direccionMovimiento = (transform.forward * joystick.Vertical) + (transform.right * joystick.Horizontal);


            // Any tilt becomes full speed: (0.3, 0) and (1, 1) both normalise to length 1 before
            // being scaled by velocidadMovimiento.
            direccionMovimiento.Normalize();

            direccionMovimiento = direccionMovimiento * velocidadMovimiento;
            direccionMovimiento.y = yStore;

            // The first call zeroes vertical speed when grounded and handles the keyboard Jump
            // button; the flagged call handles the on-screen button, whose flag is then cleared.
            saltar();

            if (saltarUsandoElBoton == true)
            {
                saltar();
                saltarUsandoElBoton = false;
            }

            // With gravity -9.81 and fuerzaGravedad 5, vertical speed drops by 49.05 units per
            // second each second.
            direccionMovimiento.y += Physics.gravity.y * Time.deltaTime * fuerzaGravedad;
            controladorPersonaje.Move(direccionMovimiento * Time.deltaTime);

            if (Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0)
            {
                // Aligns the body's yaw with the camera so that the next frame's forward and right
                // follow the view, then eases the model toward the travel direction.
                transform.rotation = Quaternion.Euler(0, camaraPrincipal.transform.rotation.eulerAngles.y, 0);

                Quaternion nuevaRotacion = Quaternion.LookRotation(new Vector3(direccionMovimiento.x, 0, direccionMovimiento.z));

                modeloPersonaje.transform.rotation = Quaternion.Slerp(modeloPersonaje.transform.rotation, nuevaRotacion, velocidadRotacion * Time.deltaTime);
            }

            if (joystick.Horizontal != 0 || joystick.Vertical != 0)
            {
                transform.rotation = Quaternion.Euler(0, camaraPrincipal.transform.rotation.eulerAngles.y, 0);

                Quaternion nuevaRotacion = Quaternion.LookRotation(new Vector3(direccionMovimiento.x, 0, direccionMovimiento.z));

                modeloPersonaje.transform.rotation = Quaternion.Slerp(modeloPersonaje.transform.rotation, nuevaRotacion, velocidadRotacion * Time.deltaTime);
            }
        }
        else
        {
            // While hurt or stopped, input velocity is discarded.
            direccionMovimiento.x = 0f;
            direccionMovimiento.y = 0f;
            direccionMovimiento.z = 0f;

        }



        if (estaHerido == true)
        {
            contadorDuracionHerida -= Time.deltaTime;



            float yStore = direccionMovimiento.y;

            // Pushes along the model's facing at poderHerida.x units per second, keeping the
            // accumulated vertical speed.
            direccionMovimiento = modeloPersonaje.transform.forward * poderHerida.x;
            direccionMovimiento.y = yStore;


            direccionMovimiento.y += Physics.gravity.y * Time.deltaTime * fuerzaGravedad;
            controladorPersonaje.Move(direccionMovimiento * Time.deltaTime);

            // The hurt state lasts duracionHerida seconds, 0.5 by default, and then normal input
            // resumes.
            if (contadorDuracionHerida <= 0)
            {
                estaHerido = false;
            }
        }


        if (detenerMovimientoPersonaje == true)
        {
            direccionMovimiento = Vector3.zero;

            direccionMovimiento.y += Physics.gravity.y * Time.deltaTime * fuerzaGravedad;
            // In the stopped state only the gravity term is applied.
            controladorPersonaje.Move(direccionMovimiento);
        }
        // Speed for the animator is |x|+|z|; for example, a velocity of (3, 0, 4) gives 7.
        animacionPersonaje.SetFloat("velocidad", Mathf.Abs(direccionMovimiento.x) + Mathf.Abs(direccionMovimiento.z));
        animacionPersonaje.SetBool("estaEnElSuelo", controladorPersonaje.isGrounded);
    }


    public void permitarSaltoDesdeBoton()
    {
        // Consumed by the next movement update, which jumps if grounded and then clears the flag.
        saltarUsandoElBoton = true;

    }


    public void saltar()
    {
        // Zeroing vertical speed on the ground stops gravity building up while standing.
        if (controladorPersonaje.isGrounded == true)
        {
            direccionMovimiento.y = 0f;

            if (Input.GetButtonDown("Jump") || saltarUsandoElBoton == true)
            {
                direccionMovimiento.y = fuerzaSalto;

            }
        }
    }

    public void personajeHerido()
    {


        estaHerido = true;
        contadorDuracionHerida = duracionHerida;

        Debug.Log("herido");


        // Sets the upward speed and moves once immediately, before the hurt branch in the next
        // update takes over.
        direccionMovimiento.y = poderHerida.y;
        controladorPersonaje.Move(direccionMovimiento * Time.deltaTime);
    }


    public void rebotarJugadorPorHerida()
    {

        Debug.Log("rebota");
        // Sets a world-x speed of fuerzaDeRebote and moves one frame's worth; the lives script
        // calls this on a non-fatal hit.
        direccionMovimiento.x = fuerzaDeRebote;
        controladorPersonaje.Move(direccionMovimiento * Time.deltaTime);



    }
}
