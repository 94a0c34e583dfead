/*
 * Runs one augmented-reality times-table level: it tracks time, coins, gems and lives, steps
 * through the products of one table, and on a wrong answer opens a panel where the player can say
 * the answer aloud. The flow is a chain of coroutines and flags. mostrarPanelRespuestaErrada
 * starts the text pulse, the pulse sets conteoTerminadoIniciarPartida, and Update then starts the
 * countdown, which raises iniciarReconocimientoDeVoz. Recognized speech is turned into a number
 * and raises validarlarespuesta, which Update turns into validarRespuesta. When the level ends,
 * nivelTerminado stores the results in PlayerPrefs, may post them to a server, and loads the
 * summary scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;
using System.Text;
using UnityEngine.Android;

using Microsoft.CognitiveServices.Speech;
using Microsoft.CognitiveServices.Speech.Audio;
using System;




/// <summary>
/// Scene-wide controller that the player, UI and audio scripts reach through the static instance;
/// it owns the speech recognizer and the current multiplication.
/// </summary>
public class nivelControladorRA : MonoBehaviour {
    /// <summary>
    /// Denominator for the hit and error percentages in nivelTerminado and the "operacionesTotales"
    /// value sent to the server.
    /// </summary>
    public int cantidadDeOperacionesDelNivel = 10;
    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their Start; if several of these
    /// components exist, the last one to wake is kept.
    /// </summary>
    public static nivelControladorRA instance;
    private SpeechConfig speechConfig;
    private SpeechRecognizer speechRecognizer;
    public float tiempoEnReaparecerJugador;
    public int monedasRecolectadas;
    public string nivelACargar;
    public float tiempoDelNivel;
    public int gemasRecolectadas;
    public int aciertos;
    public int errores;
    public int puntaje;
    public int totalOperacionesRealizadas;
    /// <summary>
    /// Holds "on" unless PlayerPrefs "ver_resultado" says otherwise, and is sent to the server as
    /// "modo_juego".
    /// </summary>
    public string juegaVisualizandoElResultado = "on";
    public int tablaJugada;
    public string codigoDelJuego;
    public int multiplicando = 2;
    public int multiplicador;
    public int resultado;
    public int cantidadAciertosSeguidos = 0;
    public float duracionDesvanecimiento = 2f;
    public float alturaAscensoTextoMotivacion = 2f;
    public bool mostrarTextoDeMotivacion = false;
    public string juegoEnModoDemo = "si";
    public bool hayConexionWifi = false;

    public GameObject panelErrorDeRespuesta;
    public TextMeshProUGUI textErrorMultiplicando;
    public TextMeshProUGUI textErrorMultiplicador;
    public TextMeshProUGUI textErrorResultado;
    public TextMeshProUGUI textRespuestaCorrecta;
    public GameObject btnContinuar;
    public GameObject contenedorTxtindicarInicioGrabacion;
    public GameObject contenedorTxtConteoRegresivoRespuesta;
    public GameObject iconoWifi;
    public GameObject contenedorRespuestaCorrecta;

    public TextMeshProUGUI textConteoRegresivo;
    /// <summary>
    /// String flag with the values "si" and "no". The pulse coroutine sets "si", and Update starts
    /// the answer countdown once, then resets it to "no".
    /// </summary>
    string conteoTerminadoIniciarPartida = "no";

    public TextMeshProUGUI textConteoRegresivoRespuesta;


    public TextMeshProUGUI[] textos;  // Array de TextMeshPro para los textos a cambiar de tamaño
    public float tamañoOriginal = 36f;  // Tamaño original del texto
    public float tamañoMaximo = 40f;  // Tamaño máximo del texto
    public float duracionCambio = 1f;  // Duración del cambio de tamaño 

    public GameObject textoBien;
    public GameObject textoGenial;
    public GameObject textoBrutal;
    public GameObject jugador;

    public GameObject iconoAcierto; // Icono de NIVEL completado con éxito
    public GameObject iconoError; // Icono de NIVEL no completado con éxito


    public GameObject contenedorImgIconoResultadoOperacion;
    public GameObject imagenMicrofono;
    public GameObject imagenIconoAcierto;
    public GameObject imagenIconoFallo;




    /// <summary>
    /// Spawn point saved in Start and restored by reInstanciarJuador after a game over.
    /// </summary>
    private Vector3 posicionJugador;

    public float maxSize = 1.2f;
    public float minSize = 0.8f;
    public float animationDuration = 0.4f;
    public float opacity = 0.5f;
    public GameObject objectToAnimate;
    private Vector3 initialScale;
    private Color initialColor;
    private TextMeshProUGUI textMeshPro;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Guard that keeps the coroutines started by InvokeRepeating from overlapping; each
    /// AnimateCoroutine sets it on entry and clears it on exit.
    /// </summary>
    private bool isAnimating = false;


    /// <summary>
    /// Asks for the Android microphone permission only if it has not been granted yet; the request
    /// shows the system dialog and does not wait for the answer.
    /// </summary>
    private void CheckAndRequestMicrophonePermission(){
        if(!Permission.HasUserAuthorizedPermission(Permission.Microphone)){
            Permission.RequestUserPermission(Permission.Microphone);
        }
    }
    


    /// <summary>
    /// Registers the singleton before any Start runs, so that scripts reading
    /// nivelControladorRA.instance in their own Start find it set.
    /// </summary>
    public void Awake() {
        instance = this;
    }

    /// <summary>
    /// Needs jugadorControladorRA, uiCanvasControladorRA, jugadorControlVidasRA and
    /// audioControlador to have set their own instance fields already, because it calls each of
    /// them here.
    /// </summary>
    private void Start() {

        // Remembered so that reInstanciarJuador can put the player back at this exact spot.
        posicionJugador = jugadorControladorRA.instance.transform.position;
        jugadorControladorRA.instance.transform.position = posicionJugador;

        CheckAndRequestMicrophonePermission();



        var subscriptionKey = "YOUR_SPEECH_SUBSCRIPTION_KEY";
        var region = "brazilsouth";
        // Builds the Azure Speech configuration from a subscription key and region; recognition is
        // set to Spanish as spoken in Spain, which the word table in convertirTextoReconocido
        // relies on.
        speechConfig = SpeechConfig.FromSubscription(subscriptionKey, region);
        speechConfig.SpeechRecognitionLanguage = "es-ES";

        

        // The recognizer uses the default microphone; it is created here but starts listening only
        // when Update sees iniciarReconocimientoDeVoz.
        speechRecognizer = new SpeechRecognizer(speechConfig);


        // Only the Recognized handler does work; the other three handlers are empty.
        speechRecognizer.Recognizing += SpeechRecognizer_Recognizing;
        speechRecognizer.Recognized += SpeechRecognizer_Recognized;
        speechRecognizer.SessionStarted += SpeechRecognizer_SessionStarted;
        speechRecognizer.SessionStopped += SpeechRecognizer_SessionStopped;

        conteoTerminadoIniciarPartida = "no";
        contenedorImgIconoResultadoOperacion.SetActive(false);


        // Verificar si existe la clave en PlayerPrefs
        if (PlayerPrefs.HasKey("monedas")) {
            // Saved totals are loaded only if the key exists; otherwise the serialized field
            // values stay and the counters are refreshed further down.
            monedasRecolectadas = PlayerPrefs.GetInt("monedas");
            uiCanvasControladorRA.instance.actualizarContadorMonedasUI();
        }

        if (PlayerPrefs.HasKey("gemas")) {
            
            gemasRecolectadas = PlayerPrefs.GetInt("gemas");
            uiCanvasControladorRA.instance.actualizarContadorGemasUI();
        }

        if (PlayerPrefs.HasKey("vidas")) {

            // Lives carry over from the previous level through the "vidas" key that nivelTerminado
            // writes.
            jugadorControlVidasRA.instance.vidasActuales = PlayerPrefs.GetInt("vidas");
            uiCanvasControladorRA.instance.actualizarContadorVidasUI();          
        }

        audioControlador.instance.iniciarMusicaDeFondo();

        validarSiEstaEnModoDemo();

        uiCanvasControladorRA.instance.actualizarContadorGemasUI();
        uiCanvasControladorRA.instance.actualizarContadorVidasUI();
        tiempoDelNivel = 0f;
        cantidadAciertosSeguidos = 0;
        mostrarTextoDeMotivacion = false;
        // Chooses the table from the scene name, so multiplicando must be set before the operation
        // texts below are filled in.
        asignarValorNumericoDeLaOperacion();

        uiCanvasControladorRA.instance.textMultiplicando.text = multiplicando.ToString();
        uiCanvasControladorRA.instance.textMultiplicador.text = multiplicador.ToString();
        uiCanvasControladorRA.instance.textResultado.text = resultado.ToString();
        uiCanvasControladorRA.instance.validarVisualizacionDelResultado();

    }

    /// <summary>
    /// Set by ConteoRegresivoTiempoParaResponder and used once by Update to start continuous
    /// recognition, then cleared.
    /// </summary>
    bool iniciarReconocimientoDeVoz;

    private void SpeechRecognizer_Recognizing(object sender, SpeechRecognitionEventArgs e)
    {
    }


    /// <summary>
    /// Last recognized phrase with its trailing periods removed; it is kept only for logging.
    /// </summary>
    private string textoInterpretadoDeLaVoz = "";

    /// <summary>
    /// The Speech SDK raises this event away from Unity's main thread. For that reason it only
    /// converts the text and sets flags, and the UI work happens later in validarRespuesta, which
    /// Update calls.
    /// </summary>
    private void SpeechRecognizer_Recognized(object sender, SpeechRecognitionEventArgs e)
    {
        string texto = e.Result.Text;
        textoInterpretadoDeLaVoz = texto;
        // Recognized phrases often end with a period, for example "12." or "doce."; removing it
        // lets the text match a case in the switch.
        textoInterpretadoDeLaVoz = textoInterpretadoDeLaVoz.TrimEnd('.');
        Debug.Log($"Texto reconocido: {textoInterpretadoDeLaVoz}");
        // Stores the number in valorCompararResultadoOperacion and raises validarlarespuesta.
        // Recognition is then stopped, so only the first phrase in each listening window counts.
        convertirTextoReconocido(textoInterpretadoDeLaVoz);

        // Detener el reconocimiento continuo
        speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);
    }
    
   

    private void SpeechRecognizer_SessionStarted(object sender, SessionEventArgs e)
    {
        
    }

   

    private void SpeechRecognizer_SessionStopped(object sender, SessionEventArgs e)
    {
        
    }

    /// <summary>
    /// Stops any running recognition before releasing the recognizer's native resources; the order
    /// matters because the recognizer cannot be stopped after it is disposed.
    /// </summary>
    private async Task OnDestroyAsync(){
        if (speechRecognizer != null){
            await speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);
            speechRecognizer.Dispose();
        }
    }

    /// <summary>
    /// Polls the flags set by coroutines and speech callbacks, so the work each flag starts runs on
    /// the main thread within one frame.
    /// </summary>
    void Update()
    {
        // Registrar el tiempo que el jugador lleva jugando este nivel
        tiempoDelNivel += Time.deltaTime;



        // ANIMACIÓN DE ALABANZA
         if (cantidadAciertosSeguidos == 4 && mostrarTextoDeMotivacion == true)
        {
            // The praise text appears only when the streak is exactly 4, 7 or 9 and another script
            // has raised mostrarTextoDeMotivacion. Clearing the flag stops Update from spawning a
            // copy every frame while the streak stays at that value.
            GameObject instanciaBien = Instantiate(textoBien, jugador.transform.position + Vector3.up * 3, transform.rotation);
            mostrarTextoDeMotivacion = false;
            StartCoroutine(DesvanecerObjeto(instanciaBien));
        }
        else if (cantidadAciertosSeguidos == 7 && mostrarTextoDeMotivacion == true)
        {
            GameObject instanciaGenial = Instantiate(textoGenial, jugador.transform.position + Vector3.up * 3, transform.rotation);
            mostrarTextoDeMotivacion = false;
            StartCoroutine(DesvanecerObjeto(instanciaGenial));
        }
        else if (cantidadAciertosSeguidos == 9 && mostrarTextoDeMotivacion == true)
        {
            GameObject instanciaBrutal = Instantiate(textoBrutal, jugador.transform.position + Vector3.up * 3, transform.rotation);
            mostrarTextoDeMotivacion = false;
            StartCoroutine(DesvanecerObjeto(instanciaBrutal));
        }



        // StartContinuousRecognitionAsync is started without being awaited, and the flag is
        // cleared in the same frame so that listening is requested only once.
        if(iniciarReconocimientoDeVoz == true)
        {
            Debug.Log(" *** +++++++++++++++++++++++++++++++++ Iniciando reconocimiento de voz 4 +++++++++++++++++++++++++++++++++ ");
            Debug.Log(" *** +++++++++++++++++++++++++++++++++ Iniciando reconocimiento de voz 4 +++++++++++++++++++++++++++++++++ ");
            speechRecognizer.StartContinuousRecognitionAsync().ConfigureAwait(false);
            iniciarReconocimientoDeVoz = false;
            iniciarReconocimientoDeVoz = false;
        }


        // With wifi this is raised by convertirTextoReconocido; without wifi
        // CambiarTamañoTextosDeLaOperacion raises it directly. In that second case the comparison
        // value comes only from earlier recognition or its starting value of 1000000.
        if(validarlarespuesta == true)
        {
            Debug.Log("VALIDAR........");
            validarRespuesta();
            validarlarespuesta = false;
        }

        // Starts the answer countdown; "si" is set at the end of the text pulse.
        if(conteoTerminadoIniciarPartida == "si")
        {
            StartCoroutine(ConteoRegresivoTiempoParaResponder());
            conteoTerminadoIniciarPartida = "no";
        }

    }

    /// <summary>
    /// Deactivates the object after a fixed 4 seconds instead of destroying it. The same coroutine
    /// is used for the praise texts, which are instantiated, and for the scene icons, which are
    /// reused.
    /// </summary>
    IEnumerator DesvanecerObjeto(GameObject objeto)
    {
        yield return new WaitForSeconds(4);

        objeto.SetActive(false);
    }

    

    #region Control sobre el personaje 
    /// <summary>
    /// Shows the success icon and hides it again 4 seconds later through DesvanecerObjeto.
    /// </summary>
    public void mostrarIconoDeAcierto() {
        iconoAcierto.SetActive(true); //Activa el icono del mensaje de NIVEL completado con éxito
        StartCoroutine(DesvanecerObjeto(iconoAcierto));
    }

    public void mostrarIconoDeError() {
        iconoError.SetActive(true); //Activa el icono del mensaje de NIVEL no completado con éxito
        StartCoroutine(DesvanecerObjeto(iconoError));
    }

    /// <summary>
    /// Starts the respawn sequence as a coroutine so the waits inside it do not block the frame.
    /// </summary>
    public void reaparecerJugador() {
        StartCoroutine(reInstanciarJuador());
    }

    /// <summary>
    /// Times the fade so the screen goes dark and clears around the moment the respawn is due.
    /// </summary>
    IEnumerator reInstanciarJuador() {

        jugadorControladorRA.instance.gameObject.SetActive(false);
        // The first wait leaves room for the fade. For example, with tiempoEnReaparecerJugador 3
        // and fade speed 2, it waits 3 - 0.5 = 2.5 s before turning the screen black.
        yield return new WaitForSeconds(tiempoEnReaparecerJugador - (1f / uiCanvasControladorRA.instance.velocidadOcultamientoFondoNegro));
        uiCanvasControladorRA.instance.textoGameOver.SetActive(false);
        uiCanvasControladorRA.instance.funcionMostrarFondoNegro();


        // Waits one fade duration plus 0.2 s, which is 0.7 s with speed 2, so the black screen
        // fully covers the scene before the player comes back.
        yield return new WaitForSeconds((1f / uiCanvasControladorRA.instance.velocidadOcultamientoFondoNegro) + 0.2f);
        uiCanvasControladorRA.instance.funcionOcultarFondoNegro();

        jugadorControladorRA.instance.gameObject.SetActive(true);


        // The player returns to the spawn point saved in Start with full lives, and the lives
        // counter is refreshed to match.
        jugadorControladorRA.instance.transform.position = posicionJugador;
        jugadorControlVidasRA.instance.vidasActuales = jugadorControlVidasRA.instance.vidasMaximas;
        uiCanvasControladorRA.instance.actualizarContadorVidasUI();
    }
    #endregion

    #region control de la operación a resolver 
    /// <summary>
    /// Moves to the next product of the table and wraps around. For example, 4x3 becomes 4x4, 4x9
    /// becomes 5x0, and 9x9 wraps to 2x0. A multiplicador above 9 is left unchanged.
    /// </summary>
    public void mostrarSiguienteOperacion() {

        if (multiplicador <= 8) {
            multiplicador = multiplicador + 1;
        } else if (multiplicador == 9) {

            // Past the table of 9, the next table is 2 again, whatever table the scene started on.
            if (multiplicando <= 8) {
                multiplicando = multiplicando + 1;
                multiplicador = 0;

            } else {
                multiplicando = 2;
                multiplicador = 0;
            }
        }

        // resultado is always recomputed from the two factors, so it is correct even when neither
        // factor changed.
        resultado = multiplicando * multiplicador;
    }

    /// <summary>
    /// Without the "juego_en_modo_demo" key the game counts as being in demo mode ("si").
    /// </summary>
    public void validarSiEstaEnModoDemo() {
        // Verificar si existe la clave en PlayerPrefs
        if (PlayerPrefs.HasKey("juego_en_modo_demo")) {
            juegoEnModoDemo = PlayerPrefs.GetString("juego_en_modo_demo");
        } else {
            juegoEnModoDemo = "si";
        }
    }

    /// <summary>
    /// Maps the scene names "ARtablaDel2" to "ARtablaDel9" onto their table and restarts at
    /// multiplicador 0.
    /// </summary>
    private void asignarValorNumericoDeLaOperacion() {
        // Obtener la escena activa
        Scene currentScene = SceneManager.GetActiveScene();

        // Obtener el nombre de la escena
        string sceneName = currentScene.name;

        switch (sceneName) {
            case "ARtablaDel2":
                multiplicando = 2;
                multiplicador = 0;
                break;
            case "ARtablaDel3":
                multiplicando = 3;
                multiplicador = 0;
                break;
            case "ARtablaDel4":
                multiplicando = 4;
                multiplicador = 0;
                break;
            case "ARtablaDel5":
                multiplicando = 5;
                multiplicador = 0;
                break;
            case "ARtablaDel6":
                multiplicando = 6;
                multiplicador = 0;
                break;
            case "ARtablaDel7":
                multiplicando = 7;
                multiplicador = 0;
                break;
            case "ARtablaDel8":
                multiplicando = 8;
                multiplicador = 0;
                break;
            case "ARtablaDel9":
                multiplicando = 9;
                multiplicador = 0;
                break;
            // Any other scene name leaves both factors as they were, which are the serialized
            // defaults when this runs from Start.
            default:

                break;
        }
    }
    #endregion

    #region Función para Mostrar Panel de Respuesta Errada
    // Función para Mostrar Panel de Respuesta Errada
    public void mostrarPanelRespuestaErrada() {

        // Freezes the player, shows the failed operation and stops the music, then hides every
        // answer element. This reset is needed because the same panel is reused for each error.
        jugadorControladorRA.instance.detenerMovimiento = true;

        contenedorImgIconoResultadoOperacion.SetActive(false);



        textErrorMultiplicando.text = multiplicando.ToString();
        textErrorMultiplicador.text = multiplicador.ToString();
        textErrorResultado.text = resultado.ToString();
        audioControlador.instance.detenerMusicaDeFondo();
        panelErrorDeRespuesta.SetActive(true);

        imagenIconoAcierto.SetActive(false);
        imagenIconoFallo.SetActive(false);

        imagenMicrofono.SetActive(false);
        btnContinuar.SetActive(false);
        contenedorTxtindicarInicioGrabacion.SetActive(false);
        contenedorTxtConteoRegresivoRespuesta.SetActive(false);

        // The wifi check decides how the answer is taken: with a connection it comes from speech,
        // and without one the answer check runs straight after the pulse.
        if(wifiValidador.instance.VerificarEstadoConexion() == true )
        {
            //hay wifi
            iconoWifi.SetActive(false);
            hayConexionWifi = true;
        }
        else
        {
            // sin wifi
            iconoWifi.SetActive(true);
            hayConexionWifi = false;
        }


        // Speech input starts only after this pulse ends, because the coroutine sets the flags
        // that Update acts on.
        StartCoroutine(CambiarTamañoTextosDeLaOperacion());



    }

    /// <summary>
    /// Hides the panel and the correct-answer text, restarts music and movement, and moves to the
    /// next operation so the UI shows it.
    /// </summary>
    public void continuarJuegoDespuesDeError() {
        
        jugadorControladorRA.instance.detenerMovimiento = false;
        audioControlador.instance.iniciarMusicaDeFondo();

        contenedorRespuestaCorrecta.SetActive(false);
        textRespuestaCorrecta.text = "";

        panelErrorDeRespuesta.SetActive(false);
        iconoWifi.SetActive(false);
        mostrarSiguienteOperacion();
        uiCanvasControladorRA.instance.actualizarOperacionMatematicaUI();
    }
    #endregion







    /// <summary>
    /// Pulses each text in textos in turn, twice over. Each one grows to tamañoMaximo, shrinks back
    /// and snaps to tamañoOriginal, and the coroutine then clears the result and picks voice or
    /// no-voice input.
    /// </summary>
    IEnumerator CambiarTamañoTextosDeLaOperacion()
    {
        for (int i = 0; i < 2; i++)  // Repetir dos veces
        {
            foreach (TextMeshProUGUI texto in textos)
            {
                // Aumentar gradualmente el tamaño hasta alcanzar el tamaño máximo
                while (texto.fontSize < tamañoMaximo)
                {
                    // The size changes by tamañoMaximo/duracionCambio points per second. With 40
                    // and 1 that is 40 pt/s, so going from 36 to 40 takes about 0.1 s.
                    texto.fontSize += (tamañoMaximo / duracionCambio) * Time.deltaTime;
                    yield return null;
                }

                yield return new WaitForSeconds(0.05f);  // Esperar un corto tiempo antes de disminuir 

                // Disminuir gradualmente el tamaño hasta regresar al tamaño original
                while (texto.fontSize > tamañoOriginal)
                {
                    // Uses the same rate as the growth. The loop can finish slightly below
                    // tamañoOriginal, which the assignment after it corrects.
                    texto.fontSize -= (tamañoMaximo / duracionCambio) * Time.deltaTime;
                    yield return null;
                }

                // Asegurarse de que el tamaño final sea exactamente el tamaño original
                texto.fontSize = tamañoOriginal;
                yield return new WaitForSeconds(0.05f); // Esperar antes de pasar al siguiente texto (opcional, puedes ajustar el tiempo de espera)

            }
        }

        // Clears the shown result so the player has to say it; validarRespuesta fills it in later
        // with the heard number or "?".
        textErrorResultado.text = "";

        
        // With a connection this shows the recording prompt, starts the pulsing icon, and lets
        // Update start the countdown and the listening.
        if(hayConexionWifi == true)
        {
            contenedorTxtindicarInicioGrabacion.SetActive(true);
            efectoGrabacion();
            conteoTerminadoIniciarPartida = "si";
        }
        else{
            // Without a connection nothing is heard, so the answer check runs right away.
            validarlarespuesta = true;
        }
        
        
    }

    /// <summary>
    /// Saves the object's starting scale and colour and starts a repeating pulse. If
    /// objectToAnimate has no TextMeshProUGUI or SpriteRenderer, only its scale changes.
    /// </summary>
    private void efectoGrabacion()
    {
        if (objectToAnimate != null)
        {
            initialScale = objectToAnimate.transform.localScale;

            // When both components are present, initialColor ends up holding the SpriteRenderer
            // colour, because it is read second.
            textMeshPro = objectToAnimate.GetComponent<TextMeshProUGUI>();
            if (textMeshPro != null)
            {
                initialColor = textMeshPro.color;
            }
            
            spriteRenderer = objectToAnimate.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                initialColor = spriteRenderer.color;
            }

            // Calls Animate at once and then every animationDuration*2 seconds, 0.8 s with the
            // defaults, which leaves a pause after each 0.4 s pulse.
            InvokeRepeating(nameof(Animate), 0, animationDuration * 2);
        } else{
            Debug.LogError("asignar objeto en el panel");
        }
        
        
    }
    

    /// <summary>
    /// Starts a pulse only if the previous one has finished.
    /// </summary>
    void Animate()
    {
        if (!isAnimating)
        {
            StartCoroutine(AnimateCoroutine());
        }
    }

    /// <summary>
    /// Grows from the initial scale to maxSize while fading to opacity, then shrinks to minSize
    /// while restoring the alpha. Each half lasts animationDuration/2.
    /// </summary>
    IEnumerator AnimateCoroutine()
    {
        isAnimating = true;

        // Grow
        float timeElapsed = 0;
        while (timeElapsed <= 1)
        {
            // Scaling the normalized vector by an interpolated magnitude keeps the axis ratios.
            // For example, (1,1,1) goes to (1.2,1.2,1.2) when maxSize is 1.2.
            float scaleMultiplier = Mathf.Lerp(initialScale.magnitude, initialScale.magnitude * maxSize, timeElapsed);
            objectToAnimate.transform.localScale = initialScale.normalized * scaleMultiplier;

            float currentOpacity = Mathf.Lerp(initialColor.a, opacity, timeElapsed);

            if (textMeshPro != null)
            {
                textMeshPro.color = new Color(initialColor.r, initialColor.g, initialColor.b, currentOpacity);
            }
            else if (spriteRenderer != null)
            {
                spriteRenderer.color = new Color(initialColor.r, initialColor.g, initialColor.b, currentOpacity);
            }

            yield return null;
            // The step comes after the yield, so the first frame of each half uses t = 0. With
            // animationDuration 0.4, t reaches 1 after 0.2 s.
            timeElapsed += Time.deltaTime / (animationDuration / 2);
        }

        // Shrink
        timeElapsed = 0;
        while (timeElapsed <= 1)
        {
            // Ends at minSize, 0.8 by default. The next pulse starts again from the initial scale,
            // so each cycle jumps back from 0.8 to 1.0.
            float scaleMultiplier = Mathf.Lerp(initialScale.magnitude * maxSize, initialScale.magnitude * minSize, timeElapsed);
            objectToAnimate.transform.localScale = initialScale.normalized * scaleMultiplier;

            float currentOpacity = Mathf.Lerp(opacity, initialColor.a, timeElapsed);

            if (textMeshPro != null)
            {
                textMeshPro.color = new Color(initialColor.r, initialColor.g, initialColor.b, currentOpacity);
            }
            else if (spriteRenderer != null)
            {
                spriteRenderer.color = new Color(initialColor.r, initialColor.g, initialColor.b, currentOpacity);
            }

            yield return null;
            timeElapsed += Time.deltaTime / (animationDuration / 2);
        }

        // Clearing the guard lets the next InvokeRepeating tick start a new pulse.
        isAnimating = false;
    }

    




    #region SpeechRecognizer

    
    /// <summary>
    /// Compares the heard number with the correct product and shows a success or failure icon. On
    /// failure it also shows the full correct operation, and in both cases it shows the continue
    /// button.
    /// </summary>
    private void validarRespuesta(){

            // 1000000 is the value convertirTextoReconocido gives for unrecognised speech; the
            // player then sees "?".
            if(valorCompararResultadoOperacion != 1000000 ){
                textErrorResultado.text = valorCompararResultadoOperacion.ToString();
            } else{
                textErrorResultado.text = "?";
            }

           
            // Recomputed from the factors rather than read from resultado.
            int resultadoCorrecto = multiplicando * multiplicador;

            // The sentinel 1000000 can never equal a product, since the largest is 9x9 = 81, so
            // unrecognised speech always counts as wrong.
            if( resultadoCorrecto == valorCompararResultadoOperacion  ){
                //EL USUARIO ACERTO
                Debug.Log("    RESPUESTA CORRECTA        ");

                //Acciones de finalización, icono de acierto, etc



                imagenIconoAcierto.SetActive(true);
                imagenIconoFallo.SetActive(false);

                btnContinuar.SetActive(true);

            } else{
                // EL USUARIO NO ACERTON
                Debug.Log("RESPUESTA FALLA");

                //acciones de finalización, presentar la respuesta correcta, icono de error, etc 

                imagenIconoAcierto.SetActive(false);
                imagenIconoFallo.SetActive(true);
                contenedorRespuestaCorrecta.SetActive(true);
                // Builds the text shown with a capital X and spaces, for example "7 X 8 = 56".
                textRespuestaCorrecta.text = multiplicando.ToString() + " X " + multiplicador.ToString() + " = " + resultadoCorrecto.ToString();
                btnContinuar.SetActive(true);
            }
    }


    /// <summary>
    /// Written by the switch below and copied into valorCompararResultadoOperacion.
    /// </summary>
    private int respuestaConvertidaAnumero;
    /// <summary>
    /// Turns a recognized phrase into a number through an exact-match table. Digits from "0" to
    /// "90" and Spanish words from "cero" to "noventa" are covered, which reaches every table
    /// product up to 81. Anything else gives 1000000.
    /// </summary>
    private void convertirTextoReconocido(string textoDictado){

        // Repeats the trailing-period trim so that callers other than the Recognized handler get
        // the same cleanup.
        if(textoDictado.EndsWith("."))
        {
            textoDictado = textoDictado.TrimEnd('.');
        }

        // Lowercasing lets "Doce" and "doce" match. The word cases have no accents, so only text
        // spelled that way will match.
        textoDictado = textoDictado.ToLower();
        Debug.Log("recibido dictado -------------- " + textoDictado);
        // The match must be exact, so extra words or spaces (for example "es 12") fall through to
        // the default case.
        switch (textoDictado) {
                case "0": respuestaConvertidaAnumero = 0; break;
                case "1": respuestaConvertidaAnumero = 1; break;
                case "2": respuestaConvertidaAnumero = 2; break;
                case "3": respuestaConvertidaAnumero = 3; break;
                case "4": respuestaConvertidaAnumero = 4; break;
                case "5": respuestaConvertidaAnumero = 5; break;
                case "6": respuestaConvertidaAnumero = 6; break;
                case "7": respuestaConvertidaAnumero = 7; break;
                case "8": respuestaConvertidaAnumero = 8; break;
                case "9": respuestaConvertidaAnumero = 9; break;
                case "10": respuestaConvertidaAnumero = 10; break;
                case "11": respuestaConvertidaAnumero = 11; break;
                case "12": respuestaConvertidaAnumero = 12; break;
                case "13": respuestaConvertidaAnumero = 13; break;
                case "14": respuestaConvertidaAnumero = 14; break;
                case "15": respuestaConvertidaAnumero = 15; break;
                case "16": respuestaConvertidaAnumero = 16; break;
                case "17": respuestaConvertidaAnumero = 17; break;
                case "18": respuestaConvertidaAnumero = 18; break;
                case "19": respuestaConvertidaAnumero = 19; break;
                case "20": respuestaConvertidaAnumero = 20; break;
                case "21": respuestaConvertidaAnumero = 21; break;
                case "22": respuestaConvertidaAnumero = 22; break;
                case "23": respuestaConvertidaAnumero = 23; break;
                case "24": respuestaConvertidaAnumero = 24; break;
                case "25": respuestaConvertidaAnumero = 25; break;
                case "26": respuestaConvertidaAnumero = 26; break;
                case "27": respuestaConvertidaAnumero = 27; break;
                case "28": respuestaConvertidaAnumero = 28; break;
                case "29": respuestaConvertidaAnumero = 29; break;
                case "30": respuestaConvertidaAnumero = 30; break;
                case "31": respuestaConvertidaAnumero = 31; break;
                case "32": respuestaConvertidaAnumero = 32; break;
                case "33": respuestaConvertidaAnumero = 33; break;
                case "34": respuestaConvertidaAnumero = 34; break;
                case "35": respuestaConvertidaAnumero = 35; break;
                case "36": respuestaConvertidaAnumero = 36; break;
                case "37": respuestaConvertidaAnumero = 37; break;
                case "38": respuestaConvertidaAnumero = 38; break;
                case "39": respuestaConvertidaAnumero = 39; break;
                case "40": respuestaConvertidaAnumero = 40; break;
                case "41": respuestaConvertidaAnumero = 41; break;
                case "42": respuestaConvertidaAnumero = 42; break;
                case "43": respuestaConvertidaAnumero = 43; break;
                case "44": respuestaConvertidaAnumero = 44; break;
                case "45": respuestaConvertidaAnumero = 45; break;
                case "46": respuestaConvertidaAnumero = 46; break;
                case "47": respuestaConvertidaAnumero = 47; break;
                case "48": respuestaConvertidaAnumero = 48; break;
                case "49": respuestaConvertidaAnumero = 49; break;
                case "50": respuestaConvertidaAnumero = 50; break;
                case "51": respuestaConvertidaAnumero = 51; break;
                case "52": respuestaConvertidaAnumero = 52; break;
                case "53": respuestaConvertidaAnumero = 53; break;
                case "54": respuestaConvertidaAnumero = 54; break;
                case "55": respuestaConvertidaAnumero = 55; break;
                case "56": respuestaConvertidaAnumero = 56; break;
                case "57": respuestaConvertidaAnumero = 57; break;
                case "58": respuestaConvertidaAnumero = 58; break;
                case "59": respuestaConvertidaAnumero = 59; break;
                case "60": respuestaConvertidaAnumero = 60; break;
                case "61": respuestaConvertidaAnumero = 61; break;
                case "62": respuestaConvertidaAnumero = 62; break;
                case "63": respuestaConvertidaAnumero = 63; break;
                case "64": respuestaConvertidaAnumero = 64; break;
                case "65": respuestaConvertidaAnumero = 65; break;
                case "66": respuestaConvertidaAnumero = 66; break;
                case "67": respuestaConvertidaAnumero = 67; break;
                case "68": respuestaConvertidaAnumero = 68; break;
                case "69": respuestaConvertidaAnumero = 69; break;
                case "70": respuestaConvertidaAnumero = 70; break;
                case "71": respuestaConvertidaAnumero = 71; break;
                case "72": respuestaConvertidaAnumero = 72; break;
                case "73": respuestaConvertidaAnumero = 73; break;
                case "74": respuestaConvertidaAnumero = 74; break;
                case "75": respuestaConvertidaAnumero = 75; break;
                case "76": respuestaConvertidaAnumero = 76; break;
                case "77": respuestaConvertidaAnumero = 77; break;
                case "78": respuestaConvertidaAnumero = 78; break;
                case "79": respuestaConvertidaAnumero = 79; break;
                case "80": respuestaConvertidaAnumero = 80; break;
                case "81": respuestaConvertidaAnumero = 81; break;
                case "82": respuestaConvertidaAnumero = 82; break;
                case "83": respuestaConvertidaAnumero = 83; break;
                case "84": respuestaConvertidaAnumero = 84; break;
                case "85": respuestaConvertidaAnumero = 85; break;
                case "86": respuestaConvertidaAnumero = 86; break;
                case "87": respuestaConvertidaAnumero = 87; break;
                case "88": respuestaConvertidaAnumero = 88; break;
                case "89": respuestaConvertidaAnumero = 89; break;
                case "90": respuestaConvertidaAnumero = 90; break;
                case "cero": respuestaConvertidaAnumero = 0; break;
                case "uno": respuestaConvertidaAnumero = 1; break;
                case "dos": respuestaConvertidaAnumero = 2; break;
                case "tres": respuestaConvertidaAnumero = 3; break;
                case "cuatro": respuestaConvertidaAnumero = 4; break;
                case "cinco": respuestaConvertidaAnumero = 5; break;
                case "seis": respuestaConvertidaAnumero = 6; break;
                case "siete": respuestaConvertidaAnumero = 7; break;
                case "ocho": respuestaConvertidaAnumero = 8; break;
                case "nueve": respuestaConvertidaAnumero = 9; break;
                case "diez": respuestaConvertidaAnumero = 10; break;
                case "once": respuestaConvertidaAnumero = 11; break;
                case "doce": respuestaConvertidaAnumero = 12; break;
                case "trece": respuestaConvertidaAnumero = 13; break;
                case "catorce": respuestaConvertidaAnumero = 14; break;
                case "quince": respuestaConvertidaAnumero = 15; break;
                case "dieciseis": respuestaConvertidaAnumero = 16; break;
                case "diecisiete": respuestaConvertidaAnumero = 17; break;
                case "dieciocho": respuestaConvertidaAnumero = 18; break;
                case "diecinueve": respuestaConvertidaAnumero = 19; break;
                case "veinte": respuestaConvertidaAnumero = 20; break;
                case "veintiuno": respuestaConvertidaAnumero = 21; break;
                case "veintidos": respuestaConvertidaAnumero = 22; break;
                case "veintitres": respuestaConvertidaAnumero = 23; break;
                case "veinticuatro": respuestaConvertidaAnumero = 24; break;
                case "veinticinco": respuestaConvertidaAnumero = 25; break;
                case "veintiseis": respuestaConvertidaAnumero = 26; break;
                case "veintisiete": respuestaConvertidaAnumero = 27; break;
                case "veintiocho": respuestaConvertidaAnumero = 28; break;
                case "veintinueve": respuestaConvertidaAnumero = 29; break;
                case "treinta": respuestaConvertidaAnumero = 30; break;
                case "treinta y uno": respuestaConvertidaAnumero = 31; break;
                case "treinta y dos": respuestaConvertidaAnumero = 32; break;
                case "treinta y tres": respuestaConvertidaAnumero = 33; break;
                case "treinta y cuatro": respuestaConvertidaAnumero = 34; break;
                case "treinta y cinco": respuestaConvertidaAnumero = 35; break;
                case "treinta y seis": respuestaConvertidaAnumero = 36; break;
                case "treinta y siete": respuestaConvertidaAnumero = 37; break;
                case "treinta y ocho": respuestaConvertidaAnumero = 38; break;
                case "treinta y nueve": respuestaConvertidaAnumero = 39; break;
                case "cuarenta": respuestaConvertidaAnumero = 40; break;
                case "cuarenta y uno": respuestaConvertidaAnumero = 41; break;
                case "cuarenta y dos": respuestaConvertidaAnumero = 42; break;
                case "cuarenta y tres": respuestaConvertidaAnumero = 43; break;
                case "cuarenta y cuatro": respuestaConvertidaAnumero = 44; break;
                case "cuarenta y cinco": respuestaConvertidaAnumero = 45; break;
                case "cuarenta y seis": respuestaConvertidaAnumero = 46; break;
                case "cuarenta y siete": respuestaConvertidaAnumero = 47; break;
                case "cuarenta y ocho": respuestaConvertidaAnumero = 48; break;
                case "cuarenta y nueve": respuestaConvertidaAnumero = 49; break;
                case "cincuenta": respuestaConvertidaAnumero = 50; break;
                case "cincuenta y uno": respuestaConvertidaAnumero = 51; break;
                case "cincuenta y dos": respuestaConvertidaAnumero = 52; break;
                case "cincuenta y tres": respuestaConvertidaAnumero = 53; break;
                case "cincuenta y cuatro": respuestaConvertidaAnumero = 54; break;
                case "cincuenta y cinco": respuestaConvertidaAnumero = 55; break;
                case "cincuenta y seis": respuestaConvertidaAnumero = 56; break;
                case "cincuenta y siete": respuestaConvertidaAnumero = 57; break;
                case "cincuenta y ocho": respuestaConvertidaAnumero = 58; break;
                case "cincuenta y nueve": respuestaConvertidaAnumero = 59; break;
                case "sesenta": respuestaConvertidaAnumero = 60; break;
                case "sesenta y uno": respuestaConvertidaAnumero = 61; break;
                case "sesenta y dos": respuestaConvertidaAnumero = 62; break;
                case "sesenta y tres": respuestaConvertidaAnumero = 63; break;
                case "sesenta y cuatro": respuestaConvertidaAnumero = 64; break;
                case "sesenta y cinco": respuestaConvertidaAnumero = 65; break;
                case "sesenta y seis": respuestaConvertidaAnumero = 66; break;
                case "sesenta y siete": respuestaConvertidaAnumero = 67; break;
                case "sesenta y ocho": respuestaConvertidaAnumero = 68; break;
                case "sesenta y nueve": respuestaConvertidaAnumero = 69; break;
                case "setenta": respuestaConvertidaAnumero = 70; break;
                case "setenta y uno": respuestaConvertidaAnumero = 71; break;
                case "setenta y dos": respuestaConvertidaAnumero = 72; break;
                case "setenta y tres": respuestaConvertidaAnumero = 73; break;
                case "setenta y cuatro": respuestaConvertidaAnumero = 74; break;
                case "setenta y cinco": respuestaConvertidaAnumero = 75; break;
                case "setenta y seis": respuestaConvertidaAnumero = 76; break;
                case "setenta y siete": respuestaConvertidaAnumero = 77; break;
                case "setenta y ocho": respuestaConvertidaAnumero = 78; break;
                case "setenta y nueve": respuestaConvertidaAnumero = 79; break;
                case "ochenta": respuestaConvertidaAnumero = 80; break;
                case "ochenta y uno": respuestaConvertidaAnumero = 81; break;
                case "ochenta y dos": respuestaConvertidaAnumero = 82; break;
                case "ochenta y tres": respuestaConvertidaAnumero = 83; break;
                case "ochenta y cuatro": respuestaConvertidaAnumero = 84; break;
                case "ochenta y cinco": respuestaConvertidaAnumero = 85; break;
                case "ochenta y seis": respuestaConvertidaAnumero = 86; break;
                case "ochenta y siete": respuestaConvertidaAnumero = 87; break;
                case "ochenta y ocho": respuestaConvertidaAnumero = 88; break;
                case "ochenta y nueve": respuestaConvertidaAnumero = 89; break;
                case "noventa": respuestaConvertidaAnumero = 90; break;
                
                // 1000000 is the "not understood" value that validarRespuesta shows as "?".
                default: 
                    respuestaConvertidaAnumero = 1000000;
                    break;
            }

        // Sets the value first and raises the flag after, so Update reads the new number when it
        // calls validarRespuesta.
        valorCompararResultadoOperacion = respuestaConvertidaAnumero;
        Debug.Log("valor CONVERTIDO ***** " + respuestaConvertidaAnumero.ToString());

        // Update picks this up on the main thread and clears it after validating.
        validarlarespuesta = true;

    }


    /// <summary>
    /// Starts at the 1000000 sentinel and is overwritten only by convertirTextoReconocido.
    /// </summary>
    int valorCompararResultadoOperacion = 1000000;
    /// <summary>
    /// Raised here or by the no-wifi path, and cleared by Update right after calling
    /// validarRespuesta.
    /// </summary>
    private bool validarlarespuesta = false;


    #endregion







    /// <summary>
    /// Shows the microphone and a countdown, starts listening through the Update flag, and stops
    /// recognition when time runs out.
    /// </summary>
    IEnumerator ConteoRegresivoTiempoParaResponder()
    {

        imagenMicrofono.SetActive(true);
        contenedorTxtConteoRegresivoRespuesta.SetActive(true);
        // Listening starts on the next Update, so the countdown and the recognizer run at the same
        // time.
        iniciarReconocimientoDeVoz = true;
        // iniciar contador de 5 segundos
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;
        int tiempoParaResponder = 5;

        // The table of 2 gets 5 seconds to answer; every other scene gets 3.
        if(sceneName == "ARtablaDel2"){
            tiempoParaResponder = 5;
        }else{
            tiempoParaResponder = 3;
        }


        int tiempoRestante = tiempoParaResponder;


        // Shows 5, 4, 3, 2, 1 (or 3, 2, 1), one per second. The number 0 is never displayed.
        while (tiempoRestante > 0)
        {
            textConteoRegresivoRespuesta.text = tiempoRestante.ToString();
            yield return new WaitForSeconds(1f);
            tiempoRestante--;
        }

        Debug.Log("¡El contador ha terminado!");
        // The text is reset to the full count while hidden, so the next countdown starts with the
        // right number already showing.
        tiempoRestante = tiempoParaResponder;

        imagenMicrofono.SetActive(false);
        contenedorTxtConteoRegresivoRespuesta.SetActive(false);
        contenedorTxtindicarInicioGrabacion.SetActive(false);

        textConteoRegresivoRespuesta.text = tiempoRestante.ToString();


        // Ends the listening window even if nothing was recognized. In that case
        // validarlarespuesta is never raised by speech, and the panel stays as it is.
        speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);

    }






    


    /// <summary>
    /// Public entry point that starts the end-of-level coroutine.
    /// </summary>
    public void terminarNivel(){
        StartCoroutine(nivelTerminado());
    }



    /// <summary>
    /// Saves the results, posts the statistics, and unlocks the scene if the player got at least 80
    /// %. It then shows the level-complete message for 4 seconds, fades to black, and loads
    /// "resumenNivel".
    /// </summary>
    public IEnumerator nivelTerminado() {

        // tablaJugada must be set before it is written to "titulo_resumen".
        obtenerValorTablaJugada();


        audioControlador.instance.reproducirMusicaFinDeNivel();
        //Detener la ejecución del script de movimiento del personaje
        jugadorControladorRA.instance.detenerMovimiento = true;
        uiCanvasControladorRA.instance.textoNivelCompletado.SetActive(true); //Activa el mensaje de NIVEL completado con éxito
        
        
        // Integer division runs before the float conversion, so fractions are dropped. For
        // example, 7 of 10 gives 70, and 2 of 3 gives 66.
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
        PlayerPrefs.SetString("nivel_jugado", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("vidas", jugadorControlVidasRA.instance.vidasActuales);

        // The per-scene keys are built from the active scene name, for example
        // "ARtablaDel5_monedas", so each table keeps its own coins and time.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "_monedas", monedasRecolectadas);
        PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "_tiempo", tiempoDelNivel);
        enviarEstadisticasAlServidor();
        // Setting "<scene>_desbloqueado" to 1 needs at least 8 hits out of 10. It is only ever
        // set, never cleared.
        if (porcentage >= 80) {
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "_desbloqueado", 1);
        }

        //Cargar la escena, primero Fondo negro y luego mensaje de resultados
        yield return new WaitForSeconds(4);
        uiCanvasControladorRA.instance.funcionMostrarFondoNegro();
        // Waits one fade duration plus 0.25 s so the screen is fully black before the scene
        // changes.
        yield return new WaitForSeconds((1f / uiCanvasControladorRA.instance.velocidadOcultamientoFondoNegro)+0.25f);

        SceneManager.LoadScene("resumenNivel");


    }

    /// <summary>
    /// Reads the table number from the scene name. Names outside "ARtablaDel2" to "ARtablaDel9"
    /// leave tablaJugada unchanged.
    /// </summary>
    public void obtenerValorTablaJugada(){
        // Obtener la escena activa
        Scene currentScene = SceneManager.GetActiveScene();

        // Obtener el nombre de la escena
        string sceneName = currentScene.name;
        // No default case exists, so an unknown scene keeps the earlier value, which is 0 if
        // nothing set it.
        switch( sceneName){
            case "ARtablaDel2":
                tablaJugada = 2;
            break;
            case "ARtablaDel3":
                tablaJugada = 3;
            break;
            case "ARtablaDel4":
                tablaJugada = 4;
            break;
            case "ARtablaDel5":
                tablaJugada = 5;
            break;
            case "ARtablaDel6":
                tablaJugada = 6;
            break;
            case "ARtablaDel7":
                tablaJugada = 7;
            break;
            case "ARtablaDel8":
                tablaJugada = 8;
            break;
            case "ARtablaDel9":
                tablaJugada = 9;
            break;
        }
    }
    
    public void enviarEstadisticasAlServidor(){
        // primero validamos si hay un usuario logueado

        if(PlayerPrefs.HasKey("usuario")){
            // Statistics are sent only when a "usuario" key exists and is not empty; otherwise
            // nothing is posted.
            string correo = PlayerPrefs.GetString("usuario");
            if(correo != ""){


                obtenerValorTablaJugada();
                validarSiSeJuegaViendoElResultado();
                validarCodigoDeJuego();
                // Uses the invariant culture so the time is always sent with a period as the
                // decimal separator, for example "73.25".
                string string_tiempo = tiempoDelNivel.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Obtener la fecha y hora actual
                DateTime fechaHoraActual = DateTime.Now;

                // Formatear la fecha y hora en el formato deseado
                string fechaFormateada = fechaHoraActual.ToString("yyyy-MM-dd HH:mm:ss");

                // Marks these results as coming from the augmented-reality levels.
                string nivelRealidadAumentada = "si";
                //preparar la información a enviar al servidor 
                WWWForm form = new WWWForm();
                form.AddField("correo", correo);
                form.AddField("aciertos", aciertos);
                form.AddField("fallas", errores);
                form.AddField("operacionesTotales", cantidadDeOperacionesDelNivel);
                form.AddField("tiempo", string_tiempo);
                
                // The "puntaje" field is filled with the coin count, not with the puntaje field of
                // this class.
                form.AddField("puntaje", monedasRecolectadas);
                form.AddField("tabla", tablaJugada);
                form.AddField("modo_juego", juegaVisualizandoElResultado);
                form.AddField( "fecha", fechaFormateada);
                form.AddField("codigoDelJuego" , codigoDelJuego);

                form.AddField("nivelRealidadAumentada" , nivelRealidadAumentada);


                // The post runs as a coroutine. The scene change in nivelTerminado comes more than
                // 4 seconds later, but the request is not awaited.
                StartCoroutine(EnviarSolicitudPOST("https://api.tablasgame.example/scripts/set-estadisticas-nivel.php", form));
            }
        }
    }

    /// <summary>
    /// Reads the "ver_resultado" preference, falling back to "on", before it is sent as
    /// "modo_juego".
    /// </summary>
    public void validarSiSeJuegaViendoElResultado()
    {
        if (PlayerPrefs.HasKey("ver_resultado")) {
            juegaVisualizandoElResultado = PlayerPrefs.GetString("ver_resultado");
        } else {
            juegaVisualizandoElResultado = "on";
        }
    }
    
    /// <summary>
    /// Without an activation code, an empty string is sent as "codigoDelJuego".
    /// </summary>
    public void validarCodigoDeJuego() {
        if (PlayerPrefs.HasKey("codigo_activacion")) {
            codigoDelJuego = PlayerPrefs.GetString("codigo_activacion");
        } else {
            codigoDelJuego = "";
        }
    }


    /// <summary>
    /// Sends the form as an HTTP POST and logs either the error or the response body. The using
    /// block disposes of the request once it finishes.
    /// </summary>
    private IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();

            // Connection, HTTP and data errors are only logged; nothing is retried or shown to the
            // player.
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
}
