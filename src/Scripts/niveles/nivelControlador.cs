/*
 * Runs one multiplication-table level. Start picks the table from the scene name and restores
 * coins, gems and lives from PlayerPrefs, then shows the first operation, multiplicando × 0. The
 * public methods then step the multiplier, pause the player and music behind the wrong-answer
 * panel until continuarJuegoDespuesDeError, and respawn the player at the checkpoint.
 * terminarNivel acts only on its first call: it saves the results under shared and per-scene
 * PlayerPrefs keys, posts them to the server when a user is stored, and loads "resumenNivel".
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// Controla el nivel de una tabla: la operación a resolver, las métricas (aciertos, errores, monedas, gemas, tiempo),
/// el panel de respuesta errada, la reaparición del jugador y el fin del nivel.
/// </summary>
public class nivelControlador : MonoBehaviour
{
    public static nivelControlador instance;

    /// <summary>
    /// Divides aciertos and errores in nivelTerminado using integer division, so a value of 0
    /// throws DivideByZeroException there.
    /// </summary>
    public int cantidadDeOperacionesDelNivel = 10;
    /// <summary>
    /// The respawn waits this many seconds plus 0.2 in total. It should be at least the fade time,
    /// 1 / velocidadOcultamientoFondoNegro, or the first wait in reInstanciarJugador gets a
    /// negative length.
    /// </summary>
    public float tiempoEnReaparecerJugador;
    public float tiempoDelNivel;
    public int tablaJugada;
    public int monedasRecolectadas;
    public int gemasRecolectadas;
    public int aciertos;
    public int errores;
    public int multiplicando = 2;
    public int multiplicador;
    public int resultado;
    /// <summary>
    /// Update shows a praise text when this is 4, 7 or 9 and mostrarTextoDeMotivacion is true.
    /// </summary>
    public int cantidadAciertosSeguidos = 0;
    public bool mostrarTextoDeMotivacion = false;
    public bool finalizoElNivel = false;

    // operaciones ya realizadas (las marcan los botones de respuesta; multiplicar por 9 termina el nivel)
    public bool multiplicoPor0, multiplicoPor1, multiplicoPor2, multiplicoPor3, multiplicoPor4, multiplicoPor5, multiplicoPor6, multiplicoPor7, multiplicoPor8;

    public GameObject panelErrorDeRespuesta;
    public TextMeshProUGUI textErrorMultiplicando;
    public TextMeshProUGUI textErrorMultiplicador;
    public TextMeshProUGUI textErrorResultado;

    public GameObject textoBien;
    public GameObject textoGenial;
    public GameObject textoBrutal;

    public GameObject iconoAcierto;
    public GameObject iconoError;

    public AudioSource[] audiosOperacion; // la voz de cada operación de la tabla (índice = multiplicador)

    private Coroutine corrutinaAudioOperacion;
    private bool seEstaTerminandoElNivel = false; // finalizoElNivel también lo pone valorMultiplicador antes de llamar a terminarNivel

    public void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // In "tablaDel7" the text after the prefix is "7", so the table is 7. A name whose suffix
        // is not a number makes int.Parse throw. Any other scene keeps the inspector value, 2 by
        // default.
        string nombreEscena = SceneManager.GetActiveScene().name;
        if (nombreEscena == "constructorDeNiveles")
        {
            multiplicando = PlayerPrefs.GetInt("numero_de_tabla_a_construir");
        }
        else if (nombreEscena.StartsWith("tablaDel"))
        {
            multiplicando = int.Parse(nombreEscena.Substring("tablaDel".Length));
        }
        // This copy of the table is what gets saved and sent at the end of the level.
        tablaJugada = multiplicando;
        multiplicador = 0;
        resultado = multiplicando * multiplicador;

        if (PlayerPrefs.HasKey("monedas"))
        {
            monedasRecolectadas = PlayerPrefs.GetInt("monedas");
        }
        if (PlayerPrefs.HasKey("gemas"))
        {
            gemasRecolectadas = PlayerPrefs.GetInt("gemas");
        }
        if (PlayerPrefs.HasKey("vidas"))
        {
            // Lives carried over from the last finished level, which nivelTerminado stores under
            // "vidas".
            jugadorControlVidas.instance.vidasActuales = PlayerPrefs.GetInt("vidas");
        }

        audioControlador.instance.iniciarMusicaDeFondo();

        tiempoDelNivel = 0f;
        cantidadAciertosSeguidos = 0;
        mostrarTextoDeMotivacion = false;

        uiControlador.instance.actualizarContadorMonedasUI();
        uiControlador.instance.actualizarContadorGemasUI();
        uiControlador.instance.actualizarContadorVidasUI();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    /// <summary>
    /// mostrarTextoMotivacion clears the flag, so a praise text appears once each time the flag is
    /// set, not on every frame at the same streak count.
    /// </summary>
    void Update()
    {
        // Registrar el tiempo que el jugador lleva jugando este nivel
        tiempoDelNivel += Time.deltaTime;

        // ANIMACIÓN DE ALABANZA
        if (mostrarTextoDeMotivacion == true)
        {
            if (cantidadAciertosSeguidos == 4)
            {
                mostrarTextoMotivacion(textoBien);
            }
            else if (cantidadAciertosSeguidos == 7)
            {
                mostrarTextoMotivacion(textoGenial);
            }
            else if (cantidadAciertosSeguidos == 9)
            {
                mostrarTextoMotivacion(textoBrutal);
            }
        }
    }

    void mostrarTextoMotivacion(GameObject texto)
    {
        // The copy appears 3 units above the player. DesvanecerObjeto only deactivates it after 4
        // seconds and does not destroy it.
        GameObject instanciaTexto = Instantiate(texto, jugadorControlador.instance.transform.position + Vector3.up * 3, transform.rotation);
        mostrarTextoDeMotivacion = false;
        StartCoroutine(DesvanecerObjeto(instanciaTexto));
    }

    IEnumerator DesvanecerObjeto(GameObject objeto)
    {
        // Serves both the spawned praise copies and the scene's own icons, which is why it hides
        // the object instead of destroying it.
        yield return new WaitForSeconds(4);

        objeto.SetActive(false);
    }

    #region Control sobre el personaje
    /// <summary>
    /// Calling this again within 4 seconds starts a second timer while the first keeps running.
    /// With calls at 0 s and 3 s, the icon hides at 4 s, one second after the second call.
    /// </summary>
    public void mostrarIconoDeAcierto()
    {
        iconoAcierto.SetActive(true);
        StartCoroutine(DesvanecerObjeto(iconoAcierto));
    }

    public void mostrarIconoDeError()
    {
        iconoError.SetActive(true);
        StartCoroutine(DesvanecerObjeto(iconoError));
    }

    public void reaparecerJugador()
    {
        StartCoroutine(reInstanciarJugador());
    }

    /// <summary>
    /// With tiempoEnReaparecerJugador 3 and velocidadOcultamientoFondoNegro 2, the player is
    /// hidden, the fade to black starts at 2.5 s, and the player reappears at 3.2 s, after the
    /// fade's 0.5 s plus 0.2.
    /// </summary>
    IEnumerator reInstanciarJugador()
    {
        jugadorControlador.instance.gameObject.SetActive(false);
        yield return new WaitForSeconds(tiempoEnReaparecerJugador - (1f / uiControlador.instance.velocidadOcultamientoFondoNegro));
        uiControlador.instance.textoGameOver.SetActive(false);
        uiControlador.instance.funcionMostrarFondoNegro();

        yield return new WaitForSeconds((1f / uiControlador.instance.velocidadOcultamientoFondoNegro) + 0.2f);
        uiControlador.instance.funcionOcultarFondoNegro();

        jugadorControlador.instance.transform.position = checkPointControlador.instance.puntoJugadorReApareceEnEscena;
        jugadorControlador.instance.gameObject.SetActive(true);

        // Lives are refilled to the maximum, not to the count saved in "vidas".
        jugadorControlVidas.instance.vidasActuales = jugadorControlVidas.instance.vidasMaximas;
        uiControlador.instance.actualizarContadorVidasUI();
    }
    #endregion

    #region control de la operación a resolver
    /// <summary>
    /// The multiplier stops at 9. From 8 it becomes 9 (table 7 gives 63), and further calls leave
    /// it and resultado unchanged.
    /// </summary>
    public void mostrarSiguienteOperacion()
    {
        // la tabla del nivel no cambia: del 0 al 9
        if (multiplicador <= 8)
        {
            multiplicador = multiplicador + 1;
        }

        resultado = multiplicando * multiplicador;
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    public void activarReproducionAudioOperacionHaRealizar()
    {
        // Stopping any pending voice first means only the latest operation is spoken.
        StopCorrutinaAudioOperacion();
        corrutinaAudioOperacion = StartCoroutine(reproducirAudioOperacion());
    }

    public void StopCorrutinaAudioOperacion()
    {
        if (corrutinaAudioOperacion != null)
        {
            StopCoroutine(corrutinaAudioOperacion);
            corrutinaAudioOperacion = null;
        }
    }

    IEnumerator reproducirAudioOperacion()
    {
        // esperar a que termine el sonido del panel con las opciones de respuesta
        yield return new WaitForSeconds(1f);

        // GetString returns "" for a missing key, so the voice plays unless the player has set
        // "off".
        if (PlayerPrefs.GetString("estado_sonidos") != "off")
        {
            // Indexed by multiplicador, so the array needs 10 entries, one for each value from 0
            // to 9.
            audiosOperacion[multiplicador].Play();
        }
        // Clearing the handle keeps StopCorrutinaAudioOperacion from stopping a coroutine that has
        // already ended.
        corrutinaAudioOperacion = null;
    }
    #endregion

    #region Panel de Respuesta Errada
    public void mostrarPanelRespuestaErrada()
    {
        // los botones de respuesta lo llaman dos veces seguidas: la segunda no cambia nada
        if (panelErrorDeRespuesta.activeSelf)
        {
            return;
        }

        jugadorControlador.instance.detenerMovimiento = true;
        audioControlador.instance.detenerMusicaDeFondo();

        // Shows the correct operation and its result for the question that was just missed.
        textErrorMultiplicando.text = multiplicando.ToString();
        textErrorMultiplicador.text = multiplicador.ToString();
        textErrorResultado.text = resultado.ToString();
        panelErrorDeRespuesta.SetActive(true);
    }

    // botón continuar del panel de respuesta errada
    public void continuarJuegoDespuesDeError()
    {
        jugadorControlador.instance.detenerMovimiento = false;
        audioControlador.instance.iniciarMusicaDeFondo();

        panelErrorDeRespuesta.SetActive(false);
        // Continuing moves on to the next operation, so the missed one is not asked again.
        mostrarSiguienteOperacion();
    }
    #endregion

    #region Fin del nivel
    public void terminarNivel()
    {
        // Stops a second call from saving twice and loading the summary scene twice.
        if (seEstaTerminandoElNivel)
        {
            return;
        }
        seEstaTerminandoElNivel = true;
        finalizoElNivel = true;
        StartCoroutine(nivelTerminado());
    }

    IEnumerator nivelTerminado()
    {
        audioControlador.instance.reproducirMusicaFinDeNivel();
        //Detener la ejecución del script de movimiento del personaje
        jugadorControlador.instance.detenerMovimiento = true;
        uiControlador.instance.textoNivelCompletado.SetActive(true);

        string nombreEscena = SceneManager.GetActiveScene().name;
        // Integer division happens before the float conversion. With 10 operations, 7 hits give
        // 70; with 3 operations, 2 hits give 66, not 66.7.
        float porcentage = aciertos * 100 / cantidadDeOperacionesDelNivel;
        float porcentageErrores = errores * 100 / cantidadDeOperacionesDelNivel;
        PlayerPrefs.SetInt("titulo_resumen", tablaJugada);
        PlayerPrefs.SetInt("aciertos", aciertos);
        PlayerPrefs.SetInt("porcentaje_aciertos", (int)porcentage);
        PlayerPrefs.SetInt("errores", errores);
        PlayerPrefs.SetInt("porcentaje_errores", (int)porcentageErrores);

        PlayerPrefs.SetFloat("tiempo_nivel", tiempoDelNivel);
        PlayerPrefs.SetInt("monedas", monedasRecolectadas);
        PlayerPrefs.SetInt("gemas", gemasRecolectadas);
        PlayerPrefs.SetString("nivel_jugado", nombreEscena);
        PlayerPrefs.SetInt("vidas", jugadorControlVidas.instance.vidasActuales);

        PlayerPrefs.SetInt(nombreEscena + "_monedas", monedasRecolectadas);
        PlayerPrefs.SetFloat(nombreEscena + "_tiempo", tiempoDelNivel);
        // With 10 operations, 8 hits reach 80 and set the flag. Nothing here sets it back to 0.
        if (porcentage >= 80)
        {
            PlayerPrefs.SetInt(nombreEscena + "_desbloqueado", 1);
        }
        // The POST starts before the waits below, so it has those seconds to finish while this
        // object still exists.
        enviarEstadisticasAlServidor();

        //Cargar la escena, primero Fondo negro y luego mensaje de resultados
        yield return new WaitForSeconds(4);
        uiControlador.instance.funcionMostrarFondoNegro();
        // Waits for the fade to finish plus 0.25 seconds before changing scene.
        yield return new WaitForSeconds((1f / uiControlador.instance.velocidadOcultamientoFondoNegro) + 0.25f);

        SceneManager.LoadScene("resumenNivel");
    }

    /// <summary>
    /// Sends nothing unless "usuario" holds a non-empty string.
    /// </summary>
    public void enviarEstadisticasAlServidor()
    {
        // primero validamos si hay un usuario logueado
        if (PlayerPrefs.HasKey("usuario"))
        {
            string correo = PlayerPrefs.GetString("usuario");
            if (correo != "")
            {
                // "on" is the default when the player has never set this option.
                string juegaVisualizandoElResultado = "on";
                if (PlayerPrefs.HasKey("ver_resultado"))
                {
                    juegaVisualizandoElResultado = PlayerPrefs.GetString("ver_resultado");
                }
                string codigoDelJuego = "";
                if (PlayerPrefs.HasKey("codigo_activacion"))
                {
                    codigoDelJuego = PlayerPrefs.GetString("codigo_activacion");
                }
                // Uses the device's local clock.
                string fechaFormateada = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                WWWForm form = new WWWForm();
                form.AddField("correo", correo);
                form.AddField("aciertos", aciertos);
                form.AddField("fallas", errores);
                form.AddField("operacionesTotales", cantidadDeOperacionesDelNivel);
                // The invariant culture always writes the decimal point as '.', whatever the
                // device's language.
                form.AddField("tiempo", tiempoDelNivel.ToString(System.Globalization.CultureInfo.InvariantCulture));
                form.AddField("puntaje", monedasRecolectadas);
                form.AddField("tabla", tablaJugada);
                form.AddField("modo_juego", juegaVisualizandoElResultado);
                form.AddField("fecha", fechaFormateada);
                form.AddField("codigoDelJuego", codigoDelJuego);
                form.AddField("nivelRealidadAumentada", "no");

                StartCoroutine(EnviarSolicitudPOST("https://api.tablasgame.example/scripts/set-estadisticas-nivel.php", form));
            }
        }
    }

    private IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();

            // Any failure, whether a connection or an HTTP error, is only logged: there is no
            // retry, and the level carries on.
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("Error al enviar la solicitud: " + www.error);
            }
            else
            {
                Debug.Log("Respuesta recibida: " + www.downloadHandler.text);
            }
        }
    }
    #endregion
}
