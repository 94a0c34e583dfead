/*
 * Shows the end-of-level summary for a multiplication-table level. Start reads the results that
 * PlayerPrefs holds, fills the summary texts, and treats a hit rate of 80% or more as a pass. On a
 * pass it plays success music, picks a dance step on the "jugador" Animator (by table, or by the
 * current song for tables 8 and 9), and shows a random message and dance name. On a fail it plays
 * failure music with a failure step and message. When "ver_resultado" is "on", or missing, that
 * reaction waits behind a robot-ball sequence; Update fades a black overlay driven by two flags,
 * and the retry and new-level buttons fade to black before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through the static instance, and juegaVisualizandoElResultado
/// must be set before any of the message or animation methods run.
/// </summary>
public class resumenNivel : MonoBehaviour
{
    // Singleton
    public static resumenNivel instance;

    public GameObject panelResumenNivel;
    public GameObject particularFinDeNivel;
    public TextMeshProUGUI textTituloPanelResumen;
    public TextMeshProUGUI textMensaje;
    public TextMeshProUGUI textTipoDeRitmo;
    public TextMeshProUGUI textCantidadAciertos;
    public TextMeshProUGUI textCantidadErrores;
    public TextMeshProUGUI textMonedas;
    public TextMeshProUGUI textTiempo;
    public GameObject btnSiguiente;

    /// <summary>
    /// Derived in Start as aciertos + errores; 7 hits and 3 errors give 10.
    /// </summary>
    public int cantidadDeOperacionesDelNivel;
    public int multiplicando;
    public int aciertos;
    /// <summary>
    /// Read from PlayerPrefs rather than computed here; values from 80 up count as a pass, so
    /// exactly 80 passes.
    /// </summary>
    public int porcentajeAciertos;
    public int errores;
    public int porcentajeErrores;
    public float tiempoDelNivel;
    public int monedasRecolectadas;
    public string nivelACargar;
    float numeroAnimacionesExito;
    /// <summary>
    /// Private and given no other value in this class, so the float range in
    /// controlarAnimacionesPorNoPasarElNivel stays 100 to 100 and always yields step 100.
    /// </summary>
    float numeroAnimacionesFallo = 100; // los pasos por no pasar el nivel empiezan en 100
    public string[] mensajesPorExito;
    public string[] mensajesPorFalla;

    /// <summary>
    /// Font-size bounds for the pulse in CambiarTamañoTexto; velocidadCambio is the change in
    /// points per second.
    /// </summary>
    public float tamañoMinimo;
    public float tamañoMaximo;
    public float velocidadCambio;

    public Image fondoNegro;
    public GameObject contenedorFondoNegro;
    /// <summary>
    /// Alpha change per second; a value of 2 takes a full fade 0.5 seconds.
    /// </summary>
    public float velocidadOcultamientoFondoNegro;
    /// <summary>
    /// These two flags are read each frame by Update; funcionMostrarFondoNegro and
    /// funcionOcultarFondoNegro keep only one of them true.
    /// </summary>
    public bool mostrarFondoNegro;
    public bool ocultarFondoNegro;

    public Animator animacionesDelPersonaje;

    public GameObject objetoResumenNivel;
    public GameObject discoDeBaile;
    public Sprite discoDeBaileVerde;
    public Sprite discoDeBaileRojo;

    public GameObject bolaRobot;

    public string juegoEnModoDemo = "si";

    public string juegaVisualizandoElResultado;

    public void Awake()
    {
        // Awake runs before any Start, so other scripts can use instance from their own Start.
        instance = this;
    }

    void Start()
    {
        // Cleared so nothing shows until a message is chosen, which in "on" mode is about 6.7
        // seconds later.
        textMensaje.text = "";
        textTipoDeRitmo.text = "";

        // PlayerPrefs.GetInt returns 0 for a missing key, and then no table case below sets a
        // dance step.
        multiplicando = PlayerPrefs.GetInt("titulo_resumen");
        aciertos = PlayerPrefs.GetInt("aciertos");
        porcentajeAciertos = PlayerPrefs.GetInt("porcentaje_aciertos");
        errores = PlayerPrefs.GetInt("errores");
        porcentajeErrores = PlayerPrefs.GetInt("porcentaje_errores");
        tiempoDelNivel = PlayerPrefs.GetFloat("tiempo_nivel");
        monedasRecolectadas = PlayerPrefs.GetInt("monedas");

        // Log para verificar los datos
        Debug.Log("VALOR MULTI OBTENIDO: " + multiplicando.ToString());

        cantidadDeOperacionesDelNivel = aciertos + errores;
        textTituloPanelResumen.text = "Resumen Tabla del " + multiplicando.ToString();
        // With 7 hits out of 10 this reads "7 DE 10 - 70%"; the percentage is shown as stored, not
        // recomputed.
        textCantidadAciertos.text = aciertos.ToString() + " DE " + cantidadDeOperacionesDelNivel.ToString() + " - " + porcentajeAciertos.ToString() + "%";
        textCantidadErrores.text = errores.ToString() + " DE " + cantidadDeOperacionesDelNivel.ToString() + " - " + porcentajeErrores.ToString() + "%";
        // "F1" keeps one decimal, so 12.345 shows as "12.3 Seg".
        textTiempo.text = tiempoDelNivel.ToString("F1") + " Seg";
        textMonedas.text = monedasRecolectadas.ToString();

        // Must run before the branch below, which compares the result with "on".
        validarSiSeJuegaViendoElResultado();

        if (porcentajeAciertos < 80)
        {
            btnSiguiente.SetActive(false);

            // A fail gets the red dance floor and loses the next button; the character reaction
            // itself comes later in this method or in the coroutine.
            discoDeBaile.GetComponent<SpriteRenderer>().sprite = discoDeBaileRojo;
        }
        else
        {
            discoDeBaile.GetComponent<SpriteRenderer>().sprite = discoDeBaileVerde;
        }


        // In "on" mode the whole pass/fail reaction is deferred to
        // esperarUnTiempoReproducirAudioNuevosPasos.
        if (juegaVisualizandoElResultado == "on")
        {
            bolaRobot.SetActive(true);
            StartCoroutine(esperarUnTiempoReproducirAudioNuevosPasos());
        }
        else
        {
            // Found by name; if it or its Animator is missing, only an error is logged and no
            // music, message or step is started.
            GameObject personaje = GameObject.Find("jugador");
            if (personaje != null)
            {
                animacionesDelPersonaje = personaje.GetComponent<Animator>();

                if (animacionesDelPersonaje != null)
                {
                    if (porcentajeAciertos < 80)
                    {
                        StartCoroutine(esperarUnTiempoReproducirMusicaFalloNivel());
                        mensajePorNoPasarElNivel();
                        controlarAnimacionesPorNoPasarElNivel();
                    }
                    else
                    {
                        StartCoroutine(esperarUnTiempoReproducirMusicaExitoNivel());
                        mensajePorPasarElNivel();
                        btnSiguiente.SetActive(true);

                        if (multiplicando == 9)
                        {
                            particularFinDeNivel.SetActive(true);
                        }
                    }
                }
                else
                {
                    Debug.LogError("El GameObject 'Personaje' no tiene el componente Animator.");
                }
            }
            else
            {
                Debug.LogError("No se encontró el GameObject 'jugador'.");
            }
        }

        // The container is activated before the fade starts, and Update deactivates it again once
        // alpha reaches 0.
        contenedorFondoNegro.SetActive(true);
        funcionOcultarFondoNegro();
    }

    void Update()
    {
        if (mostrarFondoNegro)
        {
            // MoveTowards clamps at the target, so alpha lands exactly on 1 and the equality test
            // below can end the fade; speed 2 at 0.02 s per frame adds 0.04 per frame.
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 1, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if (fondoNegro.color.a == 1)
            {
                mostrarFondoNegro = false;
                contenedorFondoNegro.SetActive(true);
            }
        }

        if (ocultarFondoNegro)
        {
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 0, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if (fondoNegro.color.a == 0)
            {
                ocultarFondoNegro = false;
                contenedorFondoNegro.SetActive(false);
            }
        }

        // Application.Quit has no effect while running in the editor.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Stops both music tracks, starts the fade to black, and reloads the scene named in
    /// "nivel_jugado" after 0.65 seconds.
    /// </summary>
    public void reIntentarNivel()
    {
        particularFinDeNivel.SetActive(false);

        audioControlador.instance.detenerMusicaFalloNivel();
        audioControlador.instance.detenerMusicaExitoNivel();

        funcionMostrarFondoNegro();

        StartCoroutine(esperarUnTiempoMostrarFondoNegro());
    }

    public void seleccionarNuevoNivel()
    {
        particularFinDeNivel.SetActive(false);

        audioControlador.instance.detenerMusicaFalloNivel();
        audioControlador.instance.detenerMusicaExitoNivel();

        funcionMostrarFondoNegro();

        StartCoroutine(esperarUnTiempo());

        // The int overload excludes its maximum, so this yields 0, 1 or 2, one per minigame scene.
        switch (Random.Range(0, 3))
        {
            case 0:
                nivelACargar = "miniJContraReloj";
                break;
            case 1:
                nivelACargar = "miniJparejasImagen";
                break;
            case 2:
                nivelACargar = "miniJverdaderoFalso";
                break;
            default:
                nivelACargar = "miniJContraReloj";
                break;
        }

        // Single-mode load, so this summary scene is replaced.
        SceneManager.LoadScene(nivelACargar);
    }

    public void funcionMostrarFondoNegro()
    {
        mostrarFondoNegro = true;
        ocultarFondoNegro = false;
    }

    public void funcionOcultarFondoNegro()
    {
        ocultarFondoNegro = true;
        mostrarFondoNegro = false;
    }

    public void controlarAnimacionesPorNoPasarElNivel()
    {
        // The int 100 is converted so the float overload is used, which includes both ends; with
        // both at 100 the result is 100.
        int seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(100, numeroAnimacionesFallo));

        animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
    }

    public void controlarAnimacionesPorPasarElNivel()
    {
        int seleccionEjecuccionPasos;

        // In "on" mode every table gets step 1.
        if (juegaVisualizandoElResultado == "on")
        {
            seleccionEjecuccionPasos = 1;
            animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
            return;
        }

        switch (multiplicando)
        {
            case 2:
                // The float range includes both ends and is then rounded, so 1 and 2 can both
                // occur; for 30 to 33, a draw of 31.6 gives 32, and the end values come up about
                // half as often as the middle ones.
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(1f, 2f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T2 ... " + seleccionEjecuccionPasos);
                break;

            case 3:
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(30f, 33f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T3 ... " + seleccionEjecuccionPasos);
                break;

            case 4:
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(40f, 43f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T4 ... " + seleccionEjecuccionPasos);
                break;

            case 5:
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(50f, 52f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T5 ... " + seleccionEjecuccionPasos);
                break;

            case 6:
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(60f, 62f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T6 ... " + seleccionEjecuccionPasos);
                break;

            case 7:
                seleccionEjecuccionPasos = Mathf.RoundToInt(Random.Range(70f, 72f));
                animacionesDelPersonaje.SetInteger("pasoARealizar", seleccionEjecuccionPasos);
                Debug.Log("numero animacion T7 ... " + seleccionEjecuccionPasos);
                break;

            case 8:
                // For tables 8 and 9 the step depends on the song audioControlador reports, not on
                // a random draw; other tables set no step.
                validarLaCancionQueEstaSonando(multiplicando);
                break;

            case 9:
                validarLaCancionQueEstaSonando(multiplicando);
                break;
        }
    }

    public void mensajePorNoPasarElNivel()
    {
        int totalMensajesPorFalla = mensajesPorFalla.Length;
        // The float range can return the length itself, for example 3.7 with four messages rounds
        // to 4, hence the clamp below; an empty array makes the index -1 and the lookup throws.
        int numeroDeMensaje = Mathf.RoundToInt(Random.Range(0f, totalMensajesPorFalla));

        if (numeroDeMensaje >= totalMensajesPorFalla)
        {
            numeroDeMensaje = totalMensajesPorFalla - 1;
        }

        textMensaje.text = mensajesPorFalla[numeroDeMensaje];
        // The pulse loops forever, so it runs until this component is disabled or destroyed.
        StartCoroutine(CambiarTamañoTexto());
    }

    public void mensajePorPasarElNivel()
    {

        int totalMensajesPorExito = mensajesPorExito.Length;
        int numeroDeMensaje = Mathf.RoundToInt(Random.Range(0f, totalMensajesPorExito));

        // Validación para asegurar que el índice no se salga del rango
        if (numeroDeMensaje >= totalMensajesPorExito)
        {
            numeroDeMensaje = totalMensajesPorExito - 1; // Ajusta el índice al último válido
        }

        // Asignación del mensaje
        textMensaje.text = mensajesPorExito[numeroDeMensaje];

        // In "on" mode the dance name is fixed to match step 1 set in
        // controlarAnimacionesPorPasarElNivel.
        if (juegaVisualizandoElResultado == "on")
        {
            textTipoDeRitmo.text = "Bailas: Electro House";
        }
        else
        {
            mostrarElNombreDeRitmoQueBaila();
        }


        // Inicia la corrutina para cambiar el tamaño del texto
        StartCoroutine(CambiarTamañoTexto());
    }


    /// <summary>
    /// Grows the font to tamañoMaximo, shrinks it to tamañoMinimo, and repeats; each bound can be
    /// overshot by one frame's step, and a velocidadCambio of 0 keeps it in the first inner loop.
    /// </summary>
    IEnumerator CambiarTamañoTexto()
    {
        while (true)
        {
            // Aumentar tamaño hasta llegar al máximo
            while (textMensaje.fontSize < tamañoMaximo)
            {
                textMensaje.fontSize += velocidadCambio * Time.deltaTime;
                yield return null;
            }

            // Disminuir tamaño hasta llegar al mínimo
            while (textMensaje.fontSize > tamañoMinimo)
            {
                textMensaje.fontSize -= velocidadCambio * Time.deltaTime;
                yield return null;
            }
        }
    }

    public IEnumerator esperarUnTiempo()
    {
        yield return new WaitForSeconds(1.25f);
    }

    /// <summary>
    /// The wait gives the black fade time to progress before the scene is replaced.
    /// </summary>
    public IEnumerator esperarUnTiempoMostrarFondoNegro()
    {
        yield return new WaitForSeconds(0.65f);

        SceneManager.LoadScene(PlayerPrefs.GetString("nivel_jugado"));
    }

    /// <summary>
    /// Waiting zero seconds still resumes on a later frame, after Start has already set the message
    /// and dance name.
    /// </summary>
    public IEnumerator esperarUnTiempoReproducirMusicaExitoNivel()
    {
        yield return new WaitForSeconds(0f);


        audioControlador.instance.reproducirMusicaExitoNivel(multiplicando, juegaVisualizandoElResultado);
        // Runs after the music call, so for tables 8 and 9 it reads numeroDeCancion after that
        // call and may rewrite the dance name set earlier.
        controlarAnimacionesPorPasarElNivel();
    }

    public IEnumerator esperarUnTiempoReproducirMusicaFalloNivel()
    {
        yield return new WaitForSeconds(0f);

        audioControlador.instance.reproducirMusicaFalloNivel();
    }

    /// <summary>
    /// A missing "ver_resultado" key counts as "on".
    /// </summary>
    public void validarSiSeJuegaViendoElResultado()
    {
        if (PlayerPrefs.HasKey("ver_resultado"))
        {
            juegaVisualizandoElResultado = PlayerPrefs.GetString("ver_resultado");
        }
        else
        {
            juegaVisualizandoElResultado = "on";
        }
    }

    /// <summary>
    /// Plays the success music only in "on" mode.
    /// </summary>
    void seleccionarMusicaExitoNivel()
    {
        if (juegaVisualizandoElResultado == "on")
        {
            audioControlador.instance.reproducirMusicaExitoNivel(multiplicando, juegaVisualizandoElResultado);
        }
    }

    /// <summary>
    /// The parameter hides the field; song indices map to steps 80 to 82 for table 8 and 90 to 93
    /// for table 9, and any other index leaves both the step and the text unchanged.
    /// </summary>
    public void validarLaCancionQueEstaSonando(int multiplicando)
    {
        if (multiplicando == 8)
        {
            int numeroAnimacionT8 = 0;

            switch (audioControlador.instance.numeroDeCancion)
            {
                case 0:
                    numeroAnimacionT8 = 80;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT8);
                    textTipoDeRitmo.text = "Bailas: Chicken Dance";
                    break;
                case 1:
                    numeroAnimacionT8 = 81;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT8);
                    textTipoDeRitmo.text = "Bailas: Cumbia";
                    break;
                case 2:
                    numeroAnimacionT8 = 82;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT8);
                    textTipoDeRitmo.text = "Bailas: Gangnam Style";
                    break;
            }
        }

        if (multiplicando == 9)
        {
            int numeroAnimacionT9 = 0;

            switch (audioControlador.instance.numeroDeCancion)
            {
                case 0:
                    numeroAnimacionT9 = 90;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT9);
                    textTipoDeRitmo.text = "Bailas: Macarena";
                    break;
                case 1:
                    numeroAnimacionT9 = 91;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT9);
                    textTipoDeRitmo.text = "Bailas: Thriller";
                    break;
                case 2:
                    numeroAnimacionT9 = 92;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT9);
                    textTipoDeRitmo.text = "Bailas: Twist";
                    break;
                case 3:
                    numeroAnimacionT9 = 93;
                    animacionesDelPersonaje.SetInteger("pasoARealizar", numeroAnimacionT9);
                    textTipoDeRitmo.text = "Bailas: YMCA";
                    break;
            }
        }
    }

    /// <summary>
    /// Plays sound 15 after 0.7 seconds and hides the robot ball 6 seconds later, then runs the
    /// same pass/fail reaction as the non-"on" branch of Start.
    /// </summary>
    public IEnumerator esperarUnTiempoReproducirAudioNuevosPasos()
    {
        yield return new WaitForSeconds(0.7f);
        audioControlador.instance.reproducirEfectoDeSonido(15);

        yield return new WaitForSeconds(6f);

        bolaRobot.SetActive(false);

        GameObject personaje = GameObject.Find("jugador");
        if (personaje != null)
        {
            animacionesDelPersonaje = personaje.GetComponent<Animator>();

            if (animacionesDelPersonaje != null)
            {
                if (porcentajeAciertos < 80)
                {
                    StartCoroutine(esperarUnTiempoReproducirMusicaFalloNivel());
                    mensajePorNoPasarElNivel();
                    controlarAnimacionesPorNoPasarElNivel();
                }
                else
                {
                    StartCoroutine(esperarUnTiempoReproducirMusicaExitoNivel());
                    mensajePorPasarElNivel();
                    // Start has already hidden this button on a fail, so it is only shown here on
                    // a pass.
                    btnSiguiente.SetActive(true);

                    if (multiplicando == 9)
                    {
                        particularFinDeNivel.SetActive(true);
                    }
                }
            }
            else
            {
                Debug.LogError("El GameObject 'Personaje' no tiene el componente Animator.");
            }
        }
        else
        {
            Debug.LogError("No se encontró el GameObject 'jugador'.");
        }
    }


    /// <summary>
    /// Sets a fixed dance name per table from 2 to 7; for tables 8 and 9 outside "on" mode the name
    /// comes from the current song, and other tables leave the text empty.
    /// </summary>
    public void mostrarElNombreDeRitmoQueBaila()
    {
        switch (multiplicando)
        {
            case 2:
                textTipoDeRitmo.text = "Bailas: Electro House";
                break;
            case 3:
                textTipoDeRitmo.text = "Bailas: Samba";
                break;
            case 4:
                textTipoDeRitmo.text = "Bailas: Hip - Hop";
                break;
            case 5:
                textTipoDeRitmo.text = "Bailas: Break Dance";
                break;
            case 6:
                textTipoDeRitmo.text = "Bailas: Salsa";
                break;
            case 7:
                textTipoDeRitmo.text = "Bailas: Swing";
                break;
            case 8:
                if (juegaVisualizandoElResultado == "on")
                {
                    textTipoDeRitmo.text = "Bailas: " + "Electro House";
                }
                else
                {
                    validarLaCancionQueEstaSonando(multiplicando);
                }
                break;
            case 9:
                if (juegaVisualizandoElResultado == "on")
                {
                    textTipoDeRitmo.text = "Bailas: " + "Electro House";
                }
                else
                {
                    validarLaCancionQueEstaSonando(multiplicando);
                }
                break;
        }
    }
}
