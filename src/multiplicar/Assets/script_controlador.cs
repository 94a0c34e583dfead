/*
 * Runs a multiplication drill in Unity that is timed to music: the player answers each operation
 * aloud, and the Microsoft Speech SDK turns the spoken answer into text. Start builds the
 * recognizer and the audio sources, then launches a countdown coroutine; when the countdown's
 * final fade ends, iniciarPartida starts the music, the dance animation and the first operation on
 * screen. From then on Update counts beats in a 16-beat cycle: beat 4 shows the microphone and
 * starts recognition, beat 12 scores the answer and beat 16 moves to the next operation. The
 * recognition callback only stores the text and raises a "si"/"no" string flag, which Update
 * consumes on a later beat to parse the number and show it as a sprite; the value 1000000 means
 * "no usable answer" throughout. Losing the last life keeps this object alive and loads the
 * summary scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Android;
using Microsoft.CognitiveServices.Speech;
using TMPro;

public class script_controlador : MonoBehaviour
{
    // Parámetros
    public int vidas = 3;
    /// <summary>
    /// The table being practised. Start writes its starting value to textTablaEnJuego, and
    /// mostrarSiguienteOperacion moves it from 2 up to 9 and then wraps it back to 2, together with
    /// multiplicador.
    /// </summary>
    public int multiplicando = 2;
    /// <summary>
    /// Product of multiplicando and multiplicador, recomputed in validarRespuesta before every
    /// comparison. The initial 1000000 is the same sentinel that marks an unrecognised answer.
    /// </summary>
    private int resultado = 1000000;
    /// <summary>
    /// Most recent answer recognised from speech, written by InstanciarResultadoOperacionMatematica
    /// and compared in validarRespuesta. It starts at 1000000, which no product of the operands
    /// shown here can equal (the largest is 9 × 9 = 81), so any operation scored before an answer
    /// has been recognised counts as a failure.
    /// </summary>
    private int valorCompararResultadoOperacion = 1000000;

    // Reconocimiento de Voz
    private SpeechConfig speechConfig;
    /// <summary>
    /// Built once in Start from speechConfig. Update starts continuous recognition at beat 4 and
    /// stops it when a result is picked up or at beat 12; the Recognized handler also stops it
    /// after each result.
    /// </summary>
    private SpeechRecognizer speechRecognizer;
    /// <summary>
    /// Hand-off buffer between the speech callback and the frame loop: the Recognized handler
    /// writes it, and Update reads it only after crearInstanciaResultadoOperacion has turned "si".
    /// </summary>
    private string textoInterpretadoDeLaVoz = "";
    /// <summary>
    /// String flag, "si" while recognised text is waiting to be parsed. Update sets it back to "no"
    /// as it takes the text, so each recognition is parsed once.
    /// </summary>
    private string crearInstanciaResultadoOperacion = "no";
    /// <summary>
    /// "si" while a spoken answer is on screen for the current operation. Update parses new text
    /// only while this is "no", and mostrarSiguienteOperacion sets it back to "no" when it removes
    /// the result sprite.
    /// </summary>
    private string mostrandoElResultado = "no";

    // Componentes de UI en la escena
    public TextMeshProUGUI textPuntaje;
    /// <summary>
    /// Rewritten only in validarRespuesta after a failed answer, with the remaining lives.
    /// </summary>
    public TextMeshProUGUI textVidas;
    public TextMeshProUGUI textTablaEnJuego;
    /// <summary>
    /// EmpezarContador writes 3, 2, 1 and "Go!" here and sets the scale to 2; DesvanecerContador
    /// then shrinks it to zero after each value.
    /// </summary>
    public TextMeshProUGUI textConteoRegresivo;
    /// <summary>
    /// Start resets aciertos, fallas and totalOperacionesRealizadas to 0 but leaves puntaje at its
    /// Inspector value. validarRespuesta updates all four once per scored operation.
    /// </summary>
    public int aciertos;
    public int fallas;
    public int puntaje;
    public int totalOperacionesRealizadas;
    /// <summary>
    /// Second operand. As an int field it starts at 0, so the first operation is multiplicando × 0;
    /// mostrarSiguienteOperacion steps it from 0 to 9.
    /// </summary>
    private int multiplicador;
    /// <summary>
    /// Set by convertirTextoReconocido to a value from 0 to 90 or to the sentinel 1000000, then
    /// returned to 1000000 by InstanciarResultadoOperacionMatematica once copied into
    /// valorCompararResultadoOperacion.
    /// </summary>
    private int respuestaConvertidaAnumero;
    /// <summary>
    /// EmpezarContador resets this to 3 and counts it down. The same value picks the countdown
    /// sound from efectosDeSonido, so "2" plays element 2.
    /// </summary>
    private int tiempoRestanteIniciarPartida = 3; // 3 segundos para empezar a jugar
    /// <summary>
    /// Turns "si" only after "Go!" has been shown for a second, which lets the last
    /// DesvanecerContador tell itself apart from the earlier fades.
    /// </summary>
    private string conteoTerminado = "no";
    /// <summary>
    /// Gate for the whole beat loop in Update. It is set to "si" in the same call that runs
    /// iniciarPartida, so no beat is counted before the music and the bar renderer exist.
    /// </summary>
    private string conteoTerminadoIniciarPartida = "no";
    /// <summary>
    /// Seconds per beat, 60 / bpm, set in iniciarPartida; at the default 128 bpm that is 0.46875 s.
    /// It remains 0 until then, but Update is gated off during that time.
    /// </summary>
    private float tiempoEntreBeats;
    /// <summary>
    /// Time.time of the last counted beat. Because it starts at 0 and the game begins several
    /// seconds in, the first beat fires on the first frame after the gate opens.
    /// </summary>
    private float tiempoUltimoBeat;

    // Variable para resultado operacion de la tabla
    private string resultadoRespuestaOperacionMatematica;

    private static script_controlador instance;

    // Prefabs en la escena
    public GameObject prefabImagenMicrofono; // microfono bailarin
    /// <summary>
    /// The operand, result and icon prefabs need a SpriteRenderer, because the Instanciar methods
    /// replace its sprite with the image of the number or verdict.
    /// </summary>
    public GameObject prefabmultiplicando;
    public GameObject prefabmultiplicador;
    public GameObject prefabResultado; // interrogacion
    public GameObject prefabSignoX;
    public GameObject prefabSignoIgual;
    public GameObject prefabNotificacionResultadoOperacion; // resultado acierto o falla

    // Instancia de prefabs en la escena
    private GameObject instanciaPrefabmultiplicando;
    /// <summary>
    /// Operand instances are destroyed and recreated at every beat 16; the references always point
    /// at the operation currently on screen.
    /// </summary>
    private GameObject instanciaPrefabmultiplicador;
    private GameObject instanciaPrefabResultado; // interrogacion
    /// <summary>
    /// Replaced each time validarRespuesta shows a verdict, and destroyed when
    /// mostrarSiguienteOperacion advances the operation.
    /// </summary>
    private GameObject instanciaPrefabNotificacionResultadoOperacion; // resultado acierto o falla

    // Imagenes para cargar en el prefab resultadoOperacionPrefab
    public Sprite imagenPrefabNotificacionResultadoOperacionAcierto;
    public Sprite imagenPrefabNotificacionResultadoOperacionFalla;
    public Sprite imagenPrefabNotificacionResultadoOperacionInterrogacion;
    public Sprite imagenPrefabInterrogacion;
    /// <summary>
    /// Number images selected by switch statements on the value they show. The operand methods use
    /// 0 to 9, and the result method uses values from 0 to 90.
    /// </summary>
    public Sprite imagenPrefabNumero0;
    public Sprite imagenPrefabNumero1;
    public Sprite imagenPrefabNumero2;
    public Sprite imagenPrefabNumero3;
    public Sprite imagenPrefabNumero4;
    public Sprite imagenPrefabNumero5;
    public Sprite imagenPrefabNumero6;
    public Sprite imagenPrefabNumero7;
    public Sprite imagenPrefabNumero8;
    public Sprite imagenPrefabNumero9;
    public Sprite imagenPrefabNumero10;
    public Sprite imagenPrefabNumero11;
    public Sprite imagenPrefabNumero12;
    public Sprite imagenPrefabNumero13;
    public Sprite imagenPrefabNumero14;
    public Sprite imagenPrefabNumero15;
    public Sprite imagenPrefabNumero16;
    public Sprite imagenPrefabNumero17;
    public Sprite imagenPrefabNumero18;
    public Sprite imagenPrefabNumero19;
    public Sprite imagenPrefabNumero20;
    public Sprite imagenPrefabNumero21;
    public Sprite imagenPrefabNumero22;
    public Sprite imagenPrefabNumero23;
    public Sprite imagenPrefabNumero24;
    public Sprite imagenPrefabNumero25;
    public Sprite imagenPrefabNumero26;
    public Sprite imagenPrefabNumero27;
    public Sprite imagenPrefabNumero28;
    public Sprite imagenPrefabNumero29;
    public Sprite imagenPrefabNumero30;
    public Sprite imagenPrefabNumero31;
    public Sprite imagenPrefabNumero32;
    public Sprite imagenPrefabNumero33;
    public Sprite imagenPrefabNumero34;
    public Sprite imagenPrefabNumero35;
    public Sprite imagenPrefabNumero36;
    public Sprite imagenPrefabNumero37;
    public Sprite imagenPrefabNumero38;
    public Sprite imagenPrefabNumero39;
    public Sprite imagenPrefabNumero40;
    public Sprite imagenPrefabNumero41;
    public Sprite imagenPrefabNumero42;
    public Sprite imagenPrefabNumero43;
    public Sprite imagenPrefabNumero44;
    public Sprite imagenPrefabNumero45;
    public Sprite imagenPrefabNumero46;
    public Sprite imagenPrefabNumero47;
    public Sprite imagenPrefabNumero48;
    public Sprite imagenPrefabNumero49;
    public Sprite imagenPrefabNumero50;
    public Sprite imagenPrefabNumero51;
    public Sprite imagenPrefabNumero52;
    public Sprite imagenPrefabNumero53;
    public Sprite imagenPrefabNumero54;
    public Sprite imagenPrefabNumero55;
    public Sprite imagenPrefabNumero56;
    public Sprite imagenPrefabNumero57;
    public Sprite imagenPrefabNumero58;
    public Sprite imagenPrefabNumero59;
    public Sprite imagenPrefabNumero60;
    public Sprite imagenPrefabNumero61;
    public Sprite imagenPrefabNumero62;
    public Sprite imagenPrefabNumero63;
    public Sprite imagenPrefabNumero64;
    public Sprite imagenPrefabNumero65;
    public Sprite imagenPrefabNumero66;
    public Sprite imagenPrefabNumero67;
    public Sprite imagenPrefabNumero68;
    public Sprite imagenPrefabNumero69;
    public Sprite imagenPrefabNumero70;
    public Sprite imagenPrefabNumero71;
    public Sprite imagenPrefabNumero72;
    public Sprite imagenPrefabNumero73;
    public Sprite imagenPrefabNumero74;
    public Sprite imagenPrefabNumero75;
    public Sprite imagenPrefabNumero76;
    public Sprite imagenPrefabNumero77;
    public Sprite imagenPrefabNumero78;
    public Sprite imagenPrefabNumero79;
    public Sprite imagenPrefabNumero80;
    public Sprite imagenPrefabNumero81;
    public Sprite imagenPrefabNumero82;
    public Sprite imagenPrefabNumero83;
    public Sprite imagenPrefabNumero84;
    public Sprite imagenPrefabNumero85;
    public Sprite imagenPrefabNumero86;
    public Sprite imagenPrefabNumero87;
    public Sprite imagenPrefabNumero88;
    public Sprite imagenPrefabNumero89;
    public Sprite imagenPrefabNumero90;

    // Instancias prefabs en la escena
    private GameObject instanciaImagenMicrofono;

    public SpriteRenderer sprite_respuesta_1;

    // Referencias a las animaciones
    public AnimationClip animacionBailePaso1;

    // Referencias de la musica
    public AudioClip musicaDeFondo;
    /// <summary>
    /// EmpezarContador plays elements 3, 2 and 1 during the countdown and element 0 with "Go!", so
    /// the array must hold at least four clips.
    /// </summary>
    public AudioClip[] efectosDeSonido;
    /// <summary>
    /// Added to this GameObject in Start, holding musicaDeFondo, and started by iniciarPartida.
    /// </summary>
    private AudioSource musicaDeFondoAudioSource;
    /// <summary>
    /// Separate source for one-shot countdown sounds, so PlayOneShot does not interrupt or replace
    /// the music clip.
    /// </summary>
    private AudioSource efectosDeSonidoAudioSource;

    //  Referencias a los componentes en la escena
    private Animator animmacionBaile1;

    // Barra ritmo
    public GameObject objBarraDeRitmo; // Asigna el objeto en el inspector de Unity
    /// <summary>
    /// Flipped on every beat by CambiarTransparenciaBarraRitmo. Starting false means the first beat
    /// dims the bar.
    /// </summary>
    private bool transparente = false; // Estado de transparencia
    /// <summary>
    /// Fetched in iniciarPartida, which runs before Update can count a beat, so
    /// CambiarTransparenciaBarraRitmo always finds it set.
    /// </summary>
    private Renderer objRendererBarraDeRitmo; // Componente Renderer del objeto

    // verificar permiso microfono
    private void CheckAndRequestMicrophonePermission()
    {
        // Comprueba si el permiso ya ha sido concedido
        if (!Permission.HasUserAuthorizedPermission("android.permission.RECORD_AUDIO"))
        {
            // Si el permiso no ha sido concedido, solicita el permiso al usuario
            Permission.RequestUserPermission("android.permission.RECORD_AUDIO");
        }
    }
    
    // invocado antes que Start cuando la escena se carga por primera vez
    void Awake()
    {
        
    }

    // Invocado cuando comienza la aplicacion o escena cargada
    void Start()
    {
        // The permission request returns without waiting for the user's reply, so the code below
        // builds the recognizer whether or not microphone access has been granted yet.
        CheckAndRequestMicrophonePermission(); // solicitar permiso del aplicativo acceder al microfono

        // iniciar configuracion Speech to Text
        string speechKey = "YOUR_SPEECH_KEY";
        string speechRegion = "brazilsouth";

        // The subscription key and service region identify the Speech resource; the recognizer is
        // created from this config and keeps its language setting.
        this.speechConfig = SpeechConfig.FromSubscription(speechKey, speechRegion);
        // Spanish recognition matches the Spanish number words that convertirTextoReconocido
        // accepts as well as digit strings.
        this.speechConfig.SpeechRecognitionLanguage = "es-ES"; // Cambia esto según el idioma que necesites
        this.speechRecognizer = new SpeechRecognizer(this.speechConfig);
        // Of the four handlers attached here, only Recognized does any work; the Recognizing and
        // session handlers have empty bodies.
        this.speechRecognizer.Recognizing += this.SpeechRecognizer_Recognizing;
        this.speechRecognizer.Recognized += this.SpeechRecognizer_Recognized;
        this.speechRecognizer.SessionStarted += this.SpeechRecognizer_SessionStarted;
        this.speechRecognizer.SessionStopped += this.SpeechRecognizer_SessionStopped;

        // Inicializar el componente AudioSource
        musicaDeFondoAudioSource = gameObject.AddComponent<AudioSource>();

        // Asignar el clip de audio desde el Inspector
        musicaDeFondoAudioSource.clip = musicaDeFondo;

        // Inicializar el componente AudioSource para efectos de sonido
        efectosDeSonidoAudioSource = gameObject.AddComponent<AudioSource>();

        // iniciar componentes
        animmacionBaile1 = GetComponent<Animator>();
        // Unity runs a coroutine up to its first yield inside StartCoroutine, so "3" is already
        // written and efectosDeSonido[3] played during this call. That is why the effects
        // AudioSource is created above, before this line.
        StartCoroutine(EmpezarContador());

        // iniciar variables de la partida
        aciertos           = 0;
        fallas             = 0;
        totalOperacionesRealizadas = 0;
        // Both flags start at "no", so Update ignores beats until DesvanecerContador finishes the
        // fade after "Go!".
        conteoTerminado    = "no";
        conteoTerminadoIniciarPartida = "no";

        // iniciar UI escena
        textPuntaje.text     = puntaje.ToString();
        // Shows the starting table; textPuntaje above shows the carried-over puntaje.
        textTablaEnJuego.text = multiplicando.ToString();
    }

    // invocado SpeechRecognizer habla, metodo de la libreria microsoft.cognitiveservices.speech
    private void SpeechRecognizer_Recognizing(object sender, SpeechRecognitionEventArgs e)
    {
    }


    // invocado SpeechRecognizer ya terminó el reconocimiento, metodo de la libreria microsoft.cognitiveservices.speech
    private void SpeechRecognizer_Recognized(object sender, SpeechRecognitionEventArgs e)
    {
        // Raised by the Speech SDK, which may call it off Unity's main thread. It therefore
        // changes no scene objects and only stores the text and sets a flag, leaving parsing and
        // sprite creation to Update.
        string resultadoDelReconocimientoDeVoz = e.Result.Text;
        this.textoInterpretadoDeLaVoz = resultadoDelReconocimientoDeVoz;
        // The service can return a dictated number with punctuation, such as "24.", and the parser
        // needs an exact string. TrimEnd removes every trailing period, so "24..." also becomes
        // "24".
        this.textoInterpretadoDeLaVoz = this.textoInterpretadoDeLaVoz.TrimEnd('.'); // elimina el punto final si lo trae solo
        Debug.Log("Texto reconocido: " + this.textoInterpretadoDeLaVoz);

        // marcar para convertir el texto reconocido en valor int desde el hilo principal
        this.crearInstanciaResultadoOperacion = "si";

        // detener reconocimiento de voz despues de dictar el texto
        this.speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);
    }

    // SpeechRecognizer inicia el reconocimiento del texto
    private void SpeechRecognizer_SessionStarted(object sender, SessionEventArgs e)
    {
    }

    // SpeechRecognizer termino cuando se le indica o se detecta que no hay sonido entre silencios
    private void SpeechRecognizer_SessionStopped(object sender, SessionEventArgs e)
    {
    }

    // Método que se llama cuando el objeto se está destruyendo
    private async System.Threading.Tasks.Task OnDestroyAsync()
    {
        // Stops continuous recognition, waits for the stop to finish, then disposes the
        // recognizer. The null test covers an object destroyed before Start created the
        // recognizer. After ConfigureAwait(false), Dispose may run on whichever thread completes
        // the stop; it touches no Unity object.
        if (speechRecognizer != null)
        {
            await speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);
            speechRecognizer.Dispose();
        }
    }

    // funcion convierte la cadena de texto que contiene el valor numerico
    // dictado por el estudiante y lo convierte en valor int
    // Esta funcion le sirve al controlador para validar la respuesta correcta o incorrecta
    // de las operaciones de la tabla
    private void convertirTextoReconocido(string textoDictado)
    {
        // limpiar caracteres extraños
        textoDictado = textoDictado.TrimEnd('.');
        // Lowercasing lets "Veinte" and "veinte" reach the same case. After this step the switch
        // needs an exact match, so text with extra words or a different spelling falls to the
        // default.
        textoDictado = textoDictado.ToLower();
        UnityEngine.Debug.Log("recibido dictado -------------- " + textoDictado);

        // Accepts either the digit form or the Spanish word form of each listed value. For
        // example, "Treinta y dos." is trimmed and lowercased to "treinta y dos" and sets 32, and
        // "56" sets 56.
        switch (textoDictado)
        {
            case "0":
                respuestaConvertidaAnumero = 0;
                break;
            case "2":
                respuestaConvertidaAnumero = 2;
                break;
            case "3":
                respuestaConvertidaAnumero = 3;
                break;
            case "4":
                respuestaConvertidaAnumero = 4;
                break;
            case "5":
                respuestaConvertidaAnumero = 5;
                break;
            case "6":
                respuestaConvertidaAnumero = 6;
                break;
            case "7":
                respuestaConvertidaAnumero = 7;
                break;
            case "8":
                respuestaConvertidaAnumero = 8;
                break;
            case "9":
                respuestaConvertidaAnumero = 9;
                break;
            case "10":
                respuestaConvertidaAnumero = 10;
                break;
            case "11":
                respuestaConvertidaAnumero = 11;
                break;
            case "12":
                respuestaConvertidaAnumero = 12;
                break;
            case "13":
                respuestaConvertidaAnumero = 13;
                break;
            case "14":
                respuestaConvertidaAnumero = 14;
                break;
            case "15":
                respuestaConvertidaAnumero = 15;
                break;
            case "16":
                respuestaConvertidaAnumero = 16;
                break;
            case "17":
                respuestaConvertidaAnumero = 17;
                break;
            case "18":
                respuestaConvertidaAnumero = 18;
                break;
            case "19":
                respuestaConvertidaAnumero = 19;
                break;
            case "20":
                respuestaConvertidaAnumero = 20;
                break;
            case "21":
                respuestaConvertidaAnumero = 21;
                break;
            case "22":
                respuestaConvertidaAnumero = 22;
                break;
            case "23":
                respuestaConvertidaAnumero = 23;
                break;
            case "24":
                respuestaConvertidaAnumero = 24;
                break;
            case "25":
                respuestaConvertidaAnumero = 25;
                break;
            case "26":
                respuestaConvertidaAnumero = 26;
                break;
            case "27":
                respuestaConvertidaAnumero = 27;
                break;
            case "28":
                respuestaConvertidaAnumero = 28;
                break;
            case "29":
                respuestaConvertidaAnumero = 29;
                break;
            case "30":
                respuestaConvertidaAnumero = 30;
                break;
            case "31":
                respuestaConvertidaAnumero = 31;
                break;
            case "32":
                respuestaConvertidaAnumero = 32;
                break;
            case "33":
                respuestaConvertidaAnumero = 33;
                break;
            case "34":
                respuestaConvertidaAnumero = 34;
                break;
            case "35":
                respuestaConvertidaAnumero = 35;
                break;
            case "36":
                respuestaConvertidaAnumero = 36;
                break;
            case "37":
                respuestaConvertidaAnumero = 37;
                break;
            case "38":
                respuestaConvertidaAnumero = 38;
                break;
            case "39":
                respuestaConvertidaAnumero = 39;
                break;
            case "40":
                respuestaConvertidaAnumero = 40;
                break;
            case "41":
                respuestaConvertidaAnumero = 41;
                break;
            case "42":
                respuestaConvertidaAnumero = 42;
                break;
            case "43":
                respuestaConvertidaAnumero = 43;
                break;
            case "44":
                respuestaConvertidaAnumero = 44;
                break;
            case "45":
                respuestaConvertidaAnumero = 45;
                break;
            case "46":
                respuestaConvertidaAnumero = 46;
                break;
            case "47":
                respuestaConvertidaAnumero = 47;
                break;
            case "48":
                respuestaConvertidaAnumero = 48;
                break;
            case "49":
                respuestaConvertidaAnumero = 49;
                break;
            case "50":
                respuestaConvertidaAnumero = 50;
                break;
            case "51":
                respuestaConvertidaAnumero = 51;
                break;
            case "52":
                respuestaConvertidaAnumero = 52;
                break;
            case "53":
                respuestaConvertidaAnumero = 53;
                break;
            case "54":
                respuestaConvertidaAnumero = 54;
                break;
            case "55":
                respuestaConvertidaAnumero = 55;
                break;
            case "56":
                respuestaConvertidaAnumero = 56;
                break;
            case "57":
                respuestaConvertidaAnumero = 57;
                break;
            case "58":
                respuestaConvertidaAnumero = 58;
                break;
            case "59":
                respuestaConvertidaAnumero = 59;
                break;
            case "60":
                respuestaConvertidaAnumero = 60;
                break;
            case "61":
                respuestaConvertidaAnumero = 61;
                break;
            case "62":
                respuestaConvertidaAnumero = 62;
                break;
            case "63":
                respuestaConvertidaAnumero = 63;
                break;
            case "64":
                respuestaConvertidaAnumero = 64;
                break;
            case "65":
                respuestaConvertidaAnumero = 65;
                break;
            case "66":
                respuestaConvertidaAnumero = 66;
                break;
            case "67":
                respuestaConvertidaAnumero = 67;
                break;
            case "68":
                respuestaConvertidaAnumero = 68;
                break;
            case "69":
                respuestaConvertidaAnumero = 69;
                break;
            case "70":
                respuestaConvertidaAnumero = 70;
                break;
            case "71":
                respuestaConvertidaAnumero = 71;
                break;
            case "72":
                respuestaConvertidaAnumero = 72;
                break;
            case "73":
                respuestaConvertidaAnumero = 73;
                break;
            case "74":
                respuestaConvertidaAnumero = 74;
                break;
            case "75":
                respuestaConvertidaAnumero = 75;
                break;
            case "76":
                respuestaConvertidaAnumero = 76;
                break;
            case "77":
                respuestaConvertidaAnumero = 77;
                break;
            case "78":
                respuestaConvertidaAnumero = 78;
                break;
            case "79":
                respuestaConvertidaAnumero = 79;
                break;
            case "80":
                respuestaConvertidaAnumero = 80;
                break;
            case "81":
                respuestaConvertidaAnumero = 81;
                break;
            case "82":
                respuestaConvertidaAnumero = 82;
                break;
            case "83":
                respuestaConvertidaAnumero = 83;
                break;
            case "84":
                respuestaConvertidaAnumero = 84;
                break;
            case "85":
                respuestaConvertidaAnumero = 85;
                break;
            case "86":
                respuestaConvertidaAnumero = 86;
                break;
            case "87":
                respuestaConvertidaAnumero = 87;
                break;
            case "88":
                respuestaConvertidaAnumero = 88;
                break;
            case "89":
                respuestaConvertidaAnumero = 89;
                break;
            case "90":
                respuestaConvertidaAnumero = 90;
                break;
            // Word forms repeat the digit cases above, for recognitions that come back spelled out
            // rather than as numerals.
            case "cero":
                respuestaConvertidaAnumero = 0;
                break;
            case "dos":
                respuestaConvertidaAnumero = 2;
                break;
            case "tres":
                respuestaConvertidaAnumero = 3;
                break;
            case "cuatro":
                respuestaConvertidaAnumero = 4;
                break;
            case "cinco":
                respuestaConvertidaAnumero = 5;
                break;
            case "seis":
                respuestaConvertidaAnumero = 6;
                break;
            case "siete":
                respuestaConvertidaAnumero = 7;
                break;
            case "ocho":
                respuestaConvertidaAnumero = 8;
                break;
            case "nueve":
                respuestaConvertidaAnumero = 9;
                break;
            case "diez":
                respuestaConvertidaAnumero = 10;
                break;
            case "once":
                respuestaConvertidaAnumero = 11;
                break;
            case "doce":
                respuestaConvertidaAnumero = 12;
                break;
            case "trece":
                respuestaConvertidaAnumero = 13;
                break;
            case "catorce":
                respuestaConvertidaAnumero = 14;
                break;
            case "quince":
                respuestaConvertidaAnumero = 15;
                break;
            case "dieciseis":
                respuestaConvertidaAnumero = 16;
                break;
            case "diecisiete":
                respuestaConvertidaAnumero = 17;
                break;
            case "dieciocho":
                respuestaConvertidaAnumero = 18;
                break;
            case "diecinueve":
                respuestaConvertidaAnumero = 19;
                break;
            case "veinte":
                respuestaConvertidaAnumero = 20;
                break;
            case "veintiuno":
                respuestaConvertidaAnumero = 21;
                break;
            case "veintidos":
                respuestaConvertidaAnumero = 22;
                break;
            case "veintitres":
                respuestaConvertidaAnumero = 23;
                break;
            case "veinticuatro":
                respuestaConvertidaAnumero = 24;
                break;
            case "veinticinco":
                respuestaConvertidaAnumero = 25;
                break;
            case "veintiseis":
                respuestaConvertidaAnumero = 26;
                break;
            case "veintisiete":
                respuestaConvertidaAnumero = 27;
                break;
            case "veintiocho":
                respuestaConvertidaAnumero = 28;
                break;
            case "veintinueve":
                respuestaConvertidaAnumero = 29;
                break;
            case "treinta":
                respuestaConvertidaAnumero = 30;
                break;
            case "treinta y uno":
                respuestaConvertidaAnumero = 31;
                break;
            case "treinta y dos":
                respuestaConvertidaAnumero = 32;
                break;
            case "treinta y tres":
                respuestaConvertidaAnumero = 33;
                break;
            case "treinta y cuatro":
                respuestaConvertidaAnumero = 34;
                break;
            case "treinta y cinco":
                respuestaConvertidaAnumero = 35;
                break;
            case "treinta y seis":
                respuestaConvertidaAnumero = 36;
                break;
            case "treinta y siete":
                respuestaConvertidaAnumero = 37;
                break;
            case "treinta y ocho":
                respuestaConvertidaAnumero = 38;
                break;
            case "treinta y nueve":
                respuestaConvertidaAnumero = 39;
                break;
            case "cuarenta":
                respuestaConvertidaAnumero = 40;
                break;
            case "cuarenta y uno":
                respuestaConvertidaAnumero = 41;
                break;
            case "cuarenta y dos":
                respuestaConvertidaAnumero = 42;
                break;
            case "cuarenta y tres":
                respuestaConvertidaAnumero = 43;
                break;
            case "cuarenta y cuatro":
                respuestaConvertidaAnumero = 44;
                break;
            case "cuarenta y cinco":
                respuestaConvertidaAnumero = 45;
                break;
            case "cuarenta y seis":
                respuestaConvertidaAnumero = 46;
                break;
            case "cuarenta y siete":
                respuestaConvertidaAnumero = 47;
                break;
            case "cuarenta y ocho":
                respuestaConvertidaAnumero = 48;
                break;
            case "cuarenta y nueve":
                respuestaConvertidaAnumero = 49;
                break;
            case "cincuenta":
                respuestaConvertidaAnumero = 50;
                break;
            case "cincuenta y uno":
                respuestaConvertidaAnumero = 51;
                break;
            case "cincuenta y dos":
                respuestaConvertidaAnumero = 52;
                break;
            case "cincuenta y tres":
                respuestaConvertidaAnumero = 53;
                break;
            case "cincuenta y cuatro":
                respuestaConvertidaAnumero = 54;
                break;
            case "cincuenta y cinco":
                respuestaConvertidaAnumero = 55;
                break;
            case "cincuenta y seis":
                respuestaConvertidaAnumero = 56;
                break;
            case "cincuenta y siete":
                respuestaConvertidaAnumero = 57;
                break;
            case "cincuenta y ocho":
                respuestaConvertidaAnumero = 58;
                break;
            case "cincuenta y nueve":
                respuestaConvertidaAnumero = 59;
                break;
            case "sesenta":
                respuestaConvertidaAnumero = 60;
                break;
            case "sesenta y uno":
                respuestaConvertidaAnumero = 61;
                break;
            case "sesenta y dos":
                respuestaConvertidaAnumero = 62;
                break;
            case "sesenta y tres":
                respuestaConvertidaAnumero = 63;
                break;
            case "sesenta y cuatro":
                respuestaConvertidaAnumero = 64;
                break;
            case "sesenta y cinco":
                respuestaConvertidaAnumero = 65;
                break;
            case "sesenta y seis":
                respuestaConvertidaAnumero = 66;
                break;
            case "sesenta y siete":
                respuestaConvertidaAnumero = 67;
                break;
            case "sesenta y ocho":
                respuestaConvertidaAnumero = 68;
                break;
            case "sesenta y nueve":
                respuestaConvertidaAnumero = 69;
                break;
            case "setenta":
                respuestaConvertidaAnumero = 70;
                break;
            case "setenta y uno":
                respuestaConvertidaAnumero = 71;
                break;
            case "setenta y dos":
                respuestaConvertidaAnumero = 72;
                break;
            case "setenta y tres":
                respuestaConvertidaAnumero = 73;
                break;
            case "setenta y cuatro":
                respuestaConvertidaAnumero = 74;
                break;
            case "setenta y cinco":
                respuestaConvertidaAnumero = 75;
                break;
            case "setenta y seis":
                respuestaConvertidaAnumero = 76;
                break;
            case "setenta y siete":
                respuestaConvertidaAnumero = 77;
                break;
            case "setenta y ocho":
                respuestaConvertidaAnumero = 78;
                break;
            case "setenta y nueve":
                respuestaConvertidaAnumero = 79;
                break;
            case "ochenta":
                respuestaConvertidaAnumero = 80;
                break;
            case "ochenta y uno":
                respuestaConvertidaAnumero = 81;
                break;
            case "ochenta y dos":
                respuestaConvertidaAnumero = 82;
                break;
            case "ochenta y tres":
                respuestaConvertidaAnumero = 83;
                break;
            case "ochenta y cuatro":
                respuestaConvertidaAnumero = 84;
                break;
            case "ochenta y cinco":
                respuestaConvertidaAnumero = 85;
                break;
            case "ochenta y seis":
                respuestaConvertidaAnumero = 86;
                break;
            case "ochenta y siete":
                respuestaConvertidaAnumero = 87;
                break;
            case "ochenta y ocho":
                respuestaConvertidaAnumero = 88;
                break;
            case "ochenta y nueve":
                respuestaConvertidaAnumero = 89;
                break;
            case "noventa":
                respuestaConvertidaAnumero = 90;
                break;
            default:
                // Unmatched text yields the sentinel 1000000.
                // InstanciarResultadoOperacionMatematica returns at once for it, so nothing
                // appears on screen and the previous comparison value stays in place.
                respuestaConvertidaAnumero = 1000000;
                break;
        }
        UnityEngine.Debug.Log("valor CONVERTIDO ***** " + respuestaConvertidaAnumero.ToString());

        // invocar la funcion para instanciar el prefab con el resultado del numero interpretado de voz
        InstanciarResultadoOperacionMatematica(respuestaConvertidaAnumero, 2.56f);
    }

    
    // Invocado en cada fotograma
    void Update()
    {

        // Verifica que la escena actual sea la principal y que la partida haya iniciado
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "escena_principal" && conteoTerminadoIniciarPartida == "si")
        {


            // Calcular la cantidad de beats que deben pasar basándonos en el tempo
            if (Time.time - tiempoUltimoBeat >= tiempoEntreBeats)
            {
                // A beat passes on the first frame at least tiempoEntreBeats after the previous
                // one. Because contadorBit begins at 1, the first cycle reaches 16 after 15 beats;
                // later cycles start from 0 and take 16 beats, 7.5 s at 128 bpm.
                contadorBit++;
                contadorTiempoHabilitadoConvertitVozATexto++;

                // The next beat is measured from the frame that detected this one, not from the
                // ideal beat time.
                tiempoUltimoBeat = Time.time;

                // cambiarlo cada beat
                CambiarTransparenciaBarraRitmo();

                // En el beat 4, solicitar valor por voz
                if (contadorBit == 4)
                {
                    // The microphone prefab marks the listening window, which lasts until a result
                    // is picked up or until beat 12, at most 8 beats or 3.75 s at 128 bpm.
                    UnityEngine.Debug.Log("Beat 4 ...........................");

                    // Instanciar microfono en la escena
                    instanciaImagenMicrofono = Instantiate(prefabImagenMicrofono, new Vector3(0f, -2.47f, 0f), Quaternion.identity);

                    // iniciar reconocimiento de voz al dictar el estudiante el numero
                    UnityEngine.Debug.Log(" *** +++++++++++++++++++++++++++++++++ Iniciando reconocimiento de voz 4 +++++++++++++++++++++++++++++++++ ");
                    // The start call is not awaited. Recognition begins in the background, and its
                    // result arrives later through SpeechRecognizer_Recognized.
                    speechRecognizer.StartContinuousRecognitionAsync().ConfigureAwait(false);

                }

                // Checked on every beat, not only between beats 4 and 12, so recognised text is
                // picked up on the first beat after the handler sets the flag. The
                // mostrandoElResultado test keeps an answer already shown for this operation from
                // being replaced.
                if (crearInstanciaResultadoOperacion == "si" && mostrandoElResultado == "no") {
                    // Cleared before parsing so this branch runs once per recognition.
                    crearInstanciaResultadoOperacion = "no";
                    UnityEngine.Debug.Log("-------------------- ENTROOOOOOOOOOOOOOOOOOOOO --------------------");

                    //  borrar el microfono en la escena
                    DestroyImmediate(instanciaImagenMicrofono, true);

                    // Stopping here as well means that, after a parse, the microphone reopens only
                    // at beat 4 of the next cycle, even when the text could not be turned into a
                    // number.
                    speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);
                    // Parsing runs here, on the main thread, because it goes on to instantiate the
                    // result prefab and start a coroutine.
                    convertirTextoReconocido(this.textoInterpretadoDeLaVoz);
                    
                }

                // En el beat 12, validar respuesta
                if (contadorBit == 12)
                {
                    // destruir el microfono en la escena
                    if (instanciaImagenMicrofono) { DestroyImmediate(instanciaImagenMicrofono, true); }

                    // detener reconocimiento de voz para compararlo con la respuesta
                    speechRecognizer.StopContinuousRecognitionAsync().ConfigureAwait(false);

                    // invocar la funcion para validar la respuesta dictada
                    validarRespuesta();

                }

                // En el beat 16, quitar operacion actual y colocar siguiente operacion
                if (contadorBit == 16)
                {
                    // Reset to 0 rather than 1 so that the next increment lands on 1 and each
                    // later cycle spans the full 16 beats.
                    contadorBit = 0;
                    // The result sprite and verdict icon shown up to beat 12 stay visible for the
                    // remaining 4 beats, 1.875 s at 128 bpm, until this call removes them.
                    mostrarSiguienteOperacion();

                }


            }
        }

    }


    // funcion para validar la respuesta con base a los puntos
    private void validarRespuesta()
    {
        // The product is compared with the last recognised answer. For 7 × 8 the player must have
        // been recognised saying 56; any other value, including the starting 1000000, counts as a
        // failure.
        this.resultado = this.multiplicando * this.multiplicador;

        if (this.resultado == valorCompararResultadoOperacion)
        {
            this.resultadoRespuestaOperacionMatematica = "acierta";
            UnityEngine.Debug.Log("    RESPUESTA CORRECTA        ");
            puntaje += 10;
            // The score text is refreshed right away so the new total appears together with the
            // verdict icon.
            textPuntaje.text = puntaje.ToString();
            aciertos++;
        }
        else
        {
            this.resultadoRespuestaOperacionMatematica = "falla";
            UnityEngine.Debug.Log("RESPUESTA FALLA");
            fallas++;
            // A failure costs 5 points, never taking the score below 0: from 3 it leaves 0, and
            // from 12 it leaves 7.
            if(puntaje >= 5){ puntaje -= 5;} else {puntaje = 0;}
            
            textPuntaje.text = puntaje.ToString();
            // The last life is set straight to 0. The object is then marked DontDestroyOnLoad so
            // its score and counters survive into the summary scene, where the scene-name test in
            // Update stops the beat loop.
            if(vidas > 1){ vidas--; } else { vidas = 0; 
                // cambiar a la escena resumen nivel
                DontDestroyOnLoad(gameObject);
                // LoadScene takes effect at a later point in the frame, so the lines after it in
                // this method still run and update the lives text.
                SceneManager.LoadScene(nombreEscenaResumen);
            }
            textVidas.text = vidas.ToString();
        }
        // Counted for every scored operation, whether the answer was correct or not.
        totalOperacionesRealizadas++;
        // mostrar prefab acierto o falla
        if (vidas >= 1) {
            // The verdict icon is skipped once lives reach 0, because the summary scene is about
            // to replace this one.
            mostrarIconoresultadoOperacion();
        }
        

    }

    // funcion para incrementar los valores de la operacion matematica
    // y mostrar en la siguiente operacion
    // todo ritmo aumenta la operacion hasta ser 9 y vuelve a 0 de segundo operador
    // siguiendo operacion en el 0 y vuelve a incrementar
    private void mostrarSiguienteOperacion()
        {
        // BORRAR LA ACTUAL OPERACION MATEMATICA MOSTRADA
        DestroyImmediate(instanciaPrefabmultiplicando, true);
        // Both operands and any result or verdict objects are removed before new ones are made.
        // The × and = signs created in iniciarPartida are kept in locals, so they are not touched
        // here and stay for the whole game.
        DestroyImmediate(instanciaPrefabmultiplicador, true);
        if (instanciaPrefabResultado) { 
            DestroyImmediate(instanciaPrefabResultado, true);
            // Clearing this flag lets Update accept a spoken answer again, now for the new
            // operation.
            this.mostrandoElResultado = "no";
        }
        
        // BORRAR EL PREFAB DE ACIERTO O FALLO
        if (instanciaPrefabNotificacionResultadoOperacion) { DestroyImmediate(instanciaPrefabNotificacionResultadoOperacion, true); }

        // SALTAR OPERACION SIGUIENTE
        if (multiplicador <= 8) { // incrementar los digitos de la operacion matematica
            // Worked steps: 4 × 3 becomes 4 × 4, 4 × 9 becomes 5 × 0, and 9 × 9 wraps to 2 × 0.
            // Starting from 2 × 0, the run covers tables 2 to 9 with multipliers 0 to 9, 80
            // operations per lap.
            multiplicador += 1;
        } else if (multiplicador == 9) { // si el primer digito llego a 9 y aun no es maximo 9 incrementa la tabla y reinicia primer digito en 0
            if (multiplicando <= 8)
            {
                multiplicando += 1;
                multiplicador = 0;
            }else // si el primer digito llego a 9 y esta en tabla maximo 9 reinicia al valor 2 y operador 0
            {
                multiplicando = 2;
                multiplicador = 0;
            }

        }


        // MOSTRAR SIGUIENTE OPERACION
        // INSTANCIAR EL PREFAB CON LA OPERACION MATEMATICA
        // Instanciar prefab del primer multiplicando, necesita parametro el valor numerico de la operacion a mostrar
        InstanciarmultiplicandoOperacionMatematica(multiplicando, -2.73f);
        // Instanciar prefab del segundo multiplicador, necesita parametro el valor numerico de la operacion a mostrar
        InstanciarmultiplicadorOperacionMatematica(multiplicador, -0.19f);

    }
    
    // funcion contador para iniciar la partida
    private IEnumerator EmpezarContador()
    {
        // Counts 3, 2, 1 and then "Go!". Each number is held at scale 2 for 1 s, then shrinks
        // through DesvanecerContador during a 0.5 s pause. With the extra 0.5 s pause and 1 s for
        // "Go!", the final fade ends and the game starts about 6.5 s after Start.
        tiempoRestanteIniciarPartida = 3; // 3 segundos para iniciar la partida

        while (tiempoRestanteIniciarPartida > 0)
        {
            textConteoRegresivo.text = tiempoRestanteIniciarPartida.ToString();
            textConteoRegresivo.transform.localScale = Vector3.one * 2f; // Reinicia la escala

            // Reproducir sonido según el tiempo
            AudioClip sonidoClip = efectosDeSonido[tiempoRestanteIniciarPartida];
            // The remaining count indexes the clip: "3" plays efectosDeSonido[3], and "Go!" below
            // uses element 0.
            efectosDeSonidoAudioSource.PlayOneShot(sonidoClip);



            float tiempoInicio = Time.time;
            // The hold is done by polling Time.time every frame, so it lasts at least 1 s and ends
            // on the first frame past it.
            while (Time.time - tiempoInicio < 1.0f)
            {
                yield return null;
            }

            // The fade runs as its own coroutine alongside the 0.5 s wait below, so the number
            // shrinks during the pause. conteoTerminado is still "no" at this point, so these
            // fades do not start the game.
            StartCoroutine(DesvanecerContador());

            // Esperar medio segundo antes de pasar al siguiente número
            float tiempoEspera = Time.time;
            while (Time.time - tiempoEspera < 0.5f)
            {
                yield return null;
            }

            tiempoRestanteIniciarPartida--;
        }

        // Esperar medio segundo antes de mostrar "Go!"
        float tiempoEspera2 = Time.time;
        while (Time.time - tiempoEspera2 < 0.5f)
        {
            yield return null;
        }

        // Mostrar "Go!"
        textConteoRegresivo.text = "Go!";
        textConteoRegresivo.transform.localScale = Vector3.one * 2f; // Reinicia la escala
        // Element 0 is the "Go!" sound, which is why the countdown loop stops at 1 and never plays
        // it.
        AudioClip sonidoGoClip = efectosDeSonido[0];
        efectosDeSonidoAudioSource.PlayOneShot(sonidoGoClip);

        // Esperar un segundo antes de que desaparezca "Go!"
        float tiempoInicioGo = Time.time;
        while (Time.time - tiempoInicioGo < 1.0f)
        {
            yield return null;
        }

        // Set before the last fade starts, so that fade, when it ends, is the one that starts the
        // game.
        conteoTerminado = "si";
        StartCoroutine(DesvanecerContador());
        
    }

    // funcion de efecto desvanecimiento contador inicial
    private IEnumerator DesvanecerContador()
    {
        // Shrinks the countdown text from whatever scale it has, 2 as set by EmpezarContador, down
        // to zero over half a second.
        float duration = 0.5f; // Duración del efecto de desvanecimiento
        float elapsed = 0f;
        Vector3 initialScale = textConteoRegresivo.transform.localScale;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // progress runs from 0 to 1 as elapsed grows; with 0.016 s frames the shrink takes
            // about 32 frames.
            float progress = Mathf.Clamp01(elapsed / duration);
            textConteoRegresivo.transform.localScale = Vector3.Lerp(initialScale, Vector3.zero, progress);
            yield return null;
        }

        textConteoRegresivo.transform.localScale = Vector3.zero;

        // Only the fade started after "Go!" sees "si" here. It opens Update's gate and calls
        // iniciarPartida in the same frame, so tiempoEntreBeats and the bar renderer are set
        // before Update next runs.
        if (conteoTerminado == "si")
        {
            UnityEngine.Debug.Log(" *************** ¡Comienza la partida! ****************** " + tiempoRestanteIniciarPartida.ToString());
            conteoTerminadoIniciarPartida = "si";
            iniciarPartida();
            
        }

    }

    // funcion para empezzar a jugar
    private void iniciarPartida(){
        // Calcular el tiempo entre beats basándonos en el BPM
        tiempoEntreBeats = 60f / bpm;

        // Reproducir la musica de fondo
        musicaDeFondoAudioSource.Play();

        // reproducir animacion de baile sprite
        this.animmacionBaile1.Play("animacionBailePaso1");

        // iniciar objeto barra indicadora ritmo
        objRendererBarraDeRitmo = objBarraDeRitmo.GetComponent<Renderer>();

        // mostrar la primera operacion as iniciar la partida
        InstanciarmultiplicandoOperacionMatematica(multiplicando, -2.73f);
        // iniciarPartida runs once, from the final fade. Before this point it has set the beat
        // length from bpm (60 / 128 = 0.46875 s), started the music and the Animator state named
        // animacionBailePaso1, and fetched the bar renderer. The first operation is then laid out
        // left to right at x −2.73, −1.51, −0.19 and 0.9: operand, ×, operand, =.
        InstanciarSignoX();
        InstanciarmultiplicadorOperacionMatematica(multiplicador, -0.19f);
        InstanciarSignoIgual();
    }

    // funcion para cambiar transparencia barra
    private void CambiarTransparenciaBarraRitmo()
    {
        // Reading material gives this renderer its own material instance, so only this bar changes
        // alpha, not other objects sharing the material.
        Color c = objRendererBarraDeRitmo.material.color;
        // The alpha alternates every beat between intensidadCambio and 1. transparente starts
        // false, so beat 1 sets 0.5 and beat 2 restores 1, one blink every two beats.
        if (transparente)
        {
            c.a = 1f; // Totalmente opaco
        }
        else
        {
            c.a = intensidadCambio; // Medio transparente
        }
        objRendererBarraDeRitmo.material.color = c;
        // The toggle is flipped after applying the colour, so the next beat sets the opposite
        // alpha.
        transparente = !transparente;
    }


    // funcion para iniciar musicaDeFondo
    private void iniciar_musica(){
    }

    // funcion para reproducir animacion
    void ReproducirAnimacion(AnimationClip animacion)
    {
        // Uses the legacy Animation component, not the Animator that iniciarPartida plays. It
        // cross-fades to the clip by name unless the component is playing and its assigned clip is
        // already this one.
        if (!GetComponent<Animation>().isPlaying || GetComponent<Animation>().clip != animacion)
        {
            GetComponent<Animation>().CrossFade(animacion.name);
        }
    }

    // funcion instanciar el prefab con el multiplicando
    private void InstanciarmultiplicandoOperacionMatematica(int pNumero, float pPosicionX) {
        
            // Places the first operand at the given x and y −4. Only values 2 to 9 have a case
            // below; any other value keeps the prefab's own sprite.
            instanciaPrefabmultiplicando = Instantiate(prefabmultiplicando, new Vector3(pPosicionX,-4f,0), Quaternion.identity);
            // The large start scale, 1.5 by default, is what BounceEffect shrinks from, so it has
            // to be set before the coroutine starts and captures it.
            instanciaPrefabmultiplicando.transform.localScale = Vector3.one * initialScale;

            Debug.Log("intenta rebotar numero 1");
            // Activar efecto rebote
            if (instanciaPrefabmultiplicando) { StartCoroutine(BounceEffect(instanciaPrefabmultiplicando.transform)); }

            // acceder al sprite renderer para cambiarle la imagen
            SpriteRenderer spriteRenderer = instanciaPrefabmultiplicando.GetComponent<SpriteRenderer>();

            // asignar la imagen al prefab instanciado
            switch (pNumero)
            {
                case 2:
                    spriteRenderer.sprite = imagenPrefabNumero2;
                    break;
                case 3:
                    spriteRenderer.sprite = imagenPrefabNumero3;
                    break;
                case 4:
                    spriteRenderer.sprite = imagenPrefabNumero4;
                    break;
                case 5:
                    spriteRenderer.sprite = imagenPrefabNumero5;
                    break;
                case 6:
                    spriteRenderer.sprite = imagenPrefabNumero6;
                    break;
                case 7:
                    spriteRenderer.sprite = imagenPrefabNumero7;
                    break;
                case 8:
                    spriteRenderer.sprite = imagenPrefabNumero8;
                    break;
                case 9:
                    spriteRenderer.sprite = imagenPrefabNumero9;
                    break;

            }
    }


    // funcion instanciar el prefab con el multiplicador
    private void InstanciarmultiplicadorOperacionMatematica(int pNumero, float pPosicionX) {
        
            // Works like the first operand but has cases for 0 to 9, the full range that
            // mostrarSiguienteOperacion produces for the multiplier.
            instanciaPrefabmultiplicador = Instantiate(prefabmultiplicador, new Vector3(pPosicionX,-4f,0), Quaternion.identity);
            instanciaPrefabmultiplicador.transform.localScale = Vector3.one * initialScale;

            Debug.Log("intenta rebotar numero 2");
            // Activar efecto rebote
            if (instanciaPrefabmultiplicador) { StartCoroutine(BounceEffect(instanciaPrefabmultiplicador.transform)); }

            // acceder al sprite renderer para cambiarle la imagen
            SpriteRenderer spriteRenderer = instanciaPrefabmultiplicador.GetComponent<SpriteRenderer>();

            // asignar la imagen al prefab instanciado
            switch (pNumero)
            {
                case 0:
                    spriteRenderer.sprite = imagenPrefabNumero0;
                    break;
                case 1:
                    spriteRenderer.sprite = imagenPrefabNumero1;
                    break;
                case 2:
                    spriteRenderer.sprite = imagenPrefabNumero2;
                    break;
                case 3:
                    spriteRenderer.sprite = imagenPrefabNumero3;
                    break;
                case 4:
                    spriteRenderer.sprite = imagenPrefabNumero4;
                    break;
                case 5:
                    spriteRenderer.sprite = imagenPrefabNumero5;
                    break;
                case 6:
                    spriteRenderer.sprite = imagenPrefabNumero6;
                    break;
                case 7:
                    spriteRenderer.sprite = imagenPrefabNumero7;
                    break;
                case 8:
                    spriteRenderer.sprite = imagenPrefabNumero8;
                    break;
                case 9:
                    spriteRenderer.sprite = imagenPrefabNumero9;
                    break;

            }

    }

    // funcion instanciar el prefab con el resultado
    // esta funcion recibe el parametro del numero interpretado por voz
    // el cual se asigna la imagen al prefab instanciado
    private void InstanciarResultadoOperacionMatematica(int parametroRespuestaConvertidaAnumero, float pPosicionX) {

        // The sentinel 1000000 returns at once, so an unrecognised answer creates no object and
        // leaves valorCompararResultadoOperacion as it was.
        if (parametroRespuestaConvertidaAnumero != 1000000) {

            // si ya hay una instancia del prefab resultado se marca como no mostrando
            if (instanciaPrefabResultado) { this.mostrandoElResultado = "no"; }

            UnityEngine.Debug.Log("llego a instanciar resultado FUNCION ***** " + parametroRespuestaConvertidaAnumero.ToString());
        

            // Placed at the x passed in, 2.56 from convertirTextoReconocido, to the right of the =
            // sign at 0.9.
            instanciaPrefabResultado = Instantiate(prefabResultado, new Vector3(pPosicionX,-4f,0), Quaternion.identity);
            instanciaPrefabResultado.transform.localScale = Vector3.one * initialScale;

            // Marks the operation as answered, so Update leaves later recognitions alone until
            // mostrarSiguienteOperacion clears the flag.
            this.mostrandoElResultado = "si";

            // acceder al sprite renderer para cambiarle la imagen
            SpriteRenderer spriteRenderer = instanciaPrefabResultado.GetComponent<SpriteRenderer>();

            // asignar la imagen al prefab instanciado
            switch (parametroRespuestaConvertidaAnumero)
            {
                case 0:
                    spriteRenderer.sprite = imagenPrefabNumero0;
                    break;
                case 2:
                    spriteRenderer.sprite = imagenPrefabNumero2;
                    break;
                case 3:
                    spriteRenderer.sprite = imagenPrefabNumero3;
                    break;
                case 4:
                    spriteRenderer.sprite = imagenPrefabNumero4;
                    break;
                case 5:
                    spriteRenderer.sprite = imagenPrefabNumero5;
                    break;
                case 6:
                    spriteRenderer.sprite = imagenPrefabNumero6;
                    break;
                case 7:
                    spriteRenderer.sprite = imagenPrefabNumero7;
                    break;
                case 8:
                    spriteRenderer.sprite = imagenPrefabNumero8;
                    break;
                case 9:
                    spriteRenderer.sprite = imagenPrefabNumero9;
                    break;
                case 10:
                    spriteRenderer.sprite = imagenPrefabNumero10;
                    break;
                case 11:
                    spriteRenderer.sprite = imagenPrefabNumero11;
                    break;
                case 12:
                    spriteRenderer.sprite = imagenPrefabNumero12;
                    break;
                case 13:
                    spriteRenderer.sprite = imagenPrefabNumero13;
                    break;
                case 14:
                    spriteRenderer.sprite = imagenPrefabNumero14;
                    break;
                case 15:
                    spriteRenderer.sprite = imagenPrefabNumero15;
                    break;
                case 16:
                    spriteRenderer.sprite = imagenPrefabNumero16;
                    break;
                case 17:
                    spriteRenderer.sprite = imagenPrefabNumero17;
                    break;
                case 18:
                    spriteRenderer.sprite = imagenPrefabNumero18;
                    break;
                case 19:
                    spriteRenderer.sprite = imagenPrefabNumero19;
                    break;
                case 20:
                    spriteRenderer.sprite = imagenPrefabNumero20;
                    break;
                case 21:
                    spriteRenderer.sprite = imagenPrefabNumero21;
                    break;
                case 22:
                    spriteRenderer.sprite = imagenPrefabNumero22;
                    break;
                case 23:
                    spriteRenderer.sprite = imagenPrefabNumero23;
                    break;
                case 24:
                    spriteRenderer.sprite = imagenPrefabNumero24;
                    break;
                case 25:
                    spriteRenderer.sprite = imagenPrefabNumero25;
                    break;
                case 26:
                    spriteRenderer.sprite = imagenPrefabNumero26;
                    break;
                case 27:
                    spriteRenderer.sprite = imagenPrefabNumero27;
                    break;
                case 28:
                    spriteRenderer.sprite = imagenPrefabNumero28;
                    break;
                case 29:
                    spriteRenderer.sprite = imagenPrefabNumero29;
                    break;
                case 30:
                    spriteRenderer.sprite = imagenPrefabNumero30;
                    break;
                case 31:
                    spriteRenderer.sprite = imagenPrefabNumero31;
                    break;
                case 32:
                    spriteRenderer.sprite = imagenPrefabNumero32;
                    break;
                case 33:
                    spriteRenderer.sprite = imagenPrefabNumero33;
                    break;
                case 34:
                    spriteRenderer.sprite = imagenPrefabNumero34;
                    break;
                case 35:
                    spriteRenderer.sprite = imagenPrefabNumero35;
                    break;
                case 36:
                    spriteRenderer.sprite = imagenPrefabNumero36;
                    break;
                case 37:
                    spriteRenderer.sprite = imagenPrefabNumero37;
                    break;
                case 38:
                    spriteRenderer.sprite = imagenPrefabNumero38;
                    break;
                case 39:
                    spriteRenderer.sprite = imagenPrefabNumero39;
                    break;
                case 40:
                    spriteRenderer.sprite = imagenPrefabNumero40;
                    break;
                case 41:
                    spriteRenderer.sprite = imagenPrefabNumero41;
                    break;
                case 42:
                    spriteRenderer.sprite = imagenPrefabNumero42;
                    break;
                case 43:
                    spriteRenderer.sprite = imagenPrefabNumero43;
                    break;
                case 44:
                    spriteRenderer.sprite = imagenPrefabNumero44;
                    break;
                case 45:
                    spriteRenderer.sprite = imagenPrefabNumero45;
                    break;
                case 46:
                    spriteRenderer.sprite = imagenPrefabNumero46;
                    break;
                case 47:
                    spriteRenderer.sprite = imagenPrefabNumero47;
                    break;
                case 48:
                    spriteRenderer.sprite = imagenPrefabNumero48;
                    break;
                case 49:
                    spriteRenderer.sprite = imagenPrefabNumero49;
                    break;
                case 50:
                    spriteRenderer.sprite = imagenPrefabNumero50;
                    break;
                case 51:
                    spriteRenderer.sprite = imagenPrefabNumero51;
                    break;
                case 52:
                    spriteRenderer.sprite = imagenPrefabNumero52;
                    break;
                case 53:
                    spriteRenderer.sprite = imagenPrefabNumero53;
                    break;
                case 54:
                    spriteRenderer.sprite = imagenPrefabNumero54;
                    break;
                case 55:
                    spriteRenderer.sprite = imagenPrefabNumero55;
                    break;
                case 56:
                    spriteRenderer.sprite = imagenPrefabNumero56;
                    break;
                case 57:
                    spriteRenderer.sprite = imagenPrefabNumero57;
                    break;
                case 58:
                    spriteRenderer.sprite = imagenPrefabNumero58;
                    break;
                case 59:
                    spriteRenderer.sprite = imagenPrefabNumero59;
                    break;
                case 60:
                    spriteRenderer.sprite = imagenPrefabNumero60;
                    break;
                case 61:
                    spriteRenderer.sprite = imagenPrefabNumero61;
                    break;
                case 62:
                    spriteRenderer.sprite = imagenPrefabNumero62;
                    break;
                case 63:
                    spriteRenderer.sprite = imagenPrefabNumero63;
                    break;
                case 64:
                    spriteRenderer.sprite = imagenPrefabNumero64;
                    break;
                case 65:
                    spriteRenderer.sprite = imagenPrefabNumero65;
                    break;
                case 66:
                    spriteRenderer.sprite = imagenPrefabNumero66;
                    break;
                case 67:
                    spriteRenderer.sprite = imagenPrefabNumero67;
                    break;
                case 68:
                    spriteRenderer.sprite = imagenPrefabNumero68;
                    break;
                case 69:
                    spriteRenderer.sprite = imagenPrefabNumero69;
                    break;
                case 71:
                    spriteRenderer.sprite = imagenPrefabNumero71;
                    break;
                case 72:
                    spriteRenderer.sprite = imagenPrefabNumero72;
                    break;
                case 73:
                    spriteRenderer.sprite = imagenPrefabNumero73;
                    break;
                case 74:
                    spriteRenderer.sprite = imagenPrefabNumero74;
                    break;
                case 75:
                    spriteRenderer.sprite = imagenPrefabNumero75;
                    break;
                case 76:
                    spriteRenderer.sprite = imagenPrefabNumero76;
                    break;
                case 77:
                    spriteRenderer.sprite = imagenPrefabNumero77;
                    break;
                case 78:
                    spriteRenderer.sprite = imagenPrefabNumero78;
                    break;
                case 79:
                    spriteRenderer.sprite = imagenPrefabNumero79;
                    break;
                case 80:
                    spriteRenderer.sprite = imagenPrefabNumero80;
                    break;
                case 81:
                    spriteRenderer.sprite = imagenPrefabNumero81;
                    break;
                case 82:
                    spriteRenderer.sprite = imagenPrefabNumero82;
                    break;
                case 83:
                    spriteRenderer.sprite = imagenPrefabNumero83;
                    break;
                case 84:
                    spriteRenderer.sprite = imagenPrefabNumero84;
                    break;
                case 85:
                    spriteRenderer.sprite = imagenPrefabNumero85;
                    break;
                case 86:
                    spriteRenderer.sprite = imagenPrefabNumero86;
                    break;
                case 87:
                    spriteRenderer.sprite = imagenPrefabNumero87;
                    break;
                case 88:
                    spriteRenderer.sprite = imagenPrefabNumero88;
                    break;
                case 89:
                    spriteRenderer.sprite = imagenPrefabNumero89;
                    break;
                case 90:
                    spriteRenderer.sprite = imagenPrefabNumero90;
                    break;
                case 1000000:
                    spriteRenderer.sprite = imagenPrefabInterrogacion;
                    break;

            }

            // asignar valor para comparar respuesta correcta
            this.valorCompararResultadoOperacion = respuestaConvertidaAnumero;
            // Once copied into the comparison value, the field goes back to 1000000, so it holds a
            // parsed number only between parsing and this point.
            respuestaConvertidaAnumero = 1000000;


            Debug.Log("intenta rebotar numero resultado");
            // Activar efecto rebote
            if (instanciaPrefabResultado) {  StartCoroutine(BounceEffect(instanciaPrefabResultado.transform)); }

        }

    }

    // funcinoa para mostrar icono acierto o falla
    private void mostrarIconoresultadoOperacion() {
        // BORRAR EL PREFAB DE ACIERTO O FALLO
        if (instanciaPrefabNotificacionResultadoOperacion) { DestroyImmediate(instanciaPrefabNotificacionResultadoOperacion, true); }

        // Called from validarRespuesta after resultadoRespuestaOperacionMatematica has been set.
        // Any earlier icon is removed first, and the new one sits at (2.62, −2.72), above the
        // result at y −4.
        instanciaPrefabNotificacionResultadoOperacion = Instantiate(prefabNotificacionResultadoOperacion, new Vector3(2.62f,-2.72f,0), Quaternion.identity);
        instanciaPrefabNotificacionResultadoOperacion.transform.localScale = Vector3.one * initialScale;

        Debug.Log("intenta rebotar icono acierto o fallo");
        // Activar efecto rebote
        if (instanciaPrefabNotificacionResultadoOperacion) {  StartCoroutine(BounceEffect(instanciaPrefabNotificacionResultadoOperacion.transform)); }

        // acceder al sprite renderer para cambiarle la imagen
        SpriteRenderer spriteRenderer = instanciaPrefabNotificacionResultadoOperacion.GetComponent<SpriteRenderer>();

        // asignar la imagen al prefab instanciado segun el resultado sea acierto o falla
        if (this.resultadoRespuestaOperacionMatematica == "acierta") { spriteRenderer.sprite = imagenPrefabNotificacionResultadoOperacionAcierto; }
        // validarRespuesta writes only "acierta" or "falla", so one of these two tests always
        // picks the sprite.
        if (this.resultadoRespuestaOperacionMatematica == "falla") { spriteRenderer.sprite = imagenPrefabNotificacionResultadoOperacionFalla; } 
        

    }

    // funcion instanciar signo X
    private void InstanciarSignoX() {
        
        // Created once per game from iniciarPartida and kept only in a local, so
        // mostrarSiguienteOperacion never destroys it. It gets the same 1.5 start scale and bounce
        // as the numbers.
        GameObject instanciaSignoX = Instantiate(prefabSignoX, new Vector3(-1.51f,-4f,0), Quaternion.identity);
        instanciaSignoX.transform.localScale = Vector3.one * initialScale;

        Debug.Log("intenta rebotar X");
        // Activar efecto rebote
        if (instanciaSignoX) { StartCoroutine(BounceEffect(instanciaSignoX.transform)); }

    }

    // funcion instanciar signo igual
    private void InstanciarSignoIgual() {
        
        // Like the × sign: created once and kept for the whole game, with the same bounce.
        GameObject instanciaSignoIgual = Instantiate(prefabSignoIgual, new Vector3(0.9f,-4f,0), Quaternion.identity);
        instanciaSignoIgual.transform.localScale = Vector3.one * initialScale;

        Debug.Log("intenta rebotar =");
        // Activar efecto rebote
        if (instanciaSignoIgual) { StartCoroutine(BounceEffect(instanciaSignoIgual.transform)); }

    }

    /// <summary>
    /// Shrinks the object from its current scale (1.5 as set by the callers) to finalScale over
    /// bounceDuration, then grows it back. The growth runs timeElapsed backwards through a Lerp
    /// from the start scale toward finalEscalaAumentada. Lerp clamps t to 0–1, so the first growth
    /// frames sit at 0.3, and the scale then rises until y passes 0.35. With the defaults that
    /// happens once t = timeElapsed / 0.5 drops below about 0.958, that is, timeElapsed under about
    /// 0.48 s.
    /// </summary>
    private IEnumerator BounceEffect(Transform transform)
    {
        if (transform) {
            float timeElapsed = 0f;
            Vector3 initialScale = transform.localScale;
            // Shrink target, 0.2 by default; the object lands exactly on it after the first loop.
            Vector3 targetScale = Vector3.one * finalScale;
            Vector3 targetEscalaFinal = Vector3.one * finalEscalaAumentada;

            // Escalar hacia abajo
            while (timeElapsed < bounceDuration)
            {
                // The transform is checked again every frame because DestroyImmediate can remove
                // the object during the bounce. In that case the coroutine ends with yield break.
                if (transform){
                    transform.localScale = Vector3.Lerp(initialScale, targetScale, timeElapsed / bounceDuration);
                    timeElapsed += Time.deltaTime;
                    yield return null;
                } else {
                    yield break;
                }
            }

            // Ajustar a escala final exacta
            transform.localScale = targetScale;

            // Escalar hacia arriba hasta el doble de la escala original
            while (transform.localScale.y <= 0.35)
            {
                // This loop ends only when y exceeds 0.35, so the start scale must be above 0.35:
                // once timeElapsed drops below 0, Lerp returns the start scale itself.
                if (transform){
                    transform.localScale = Vector3.Lerp(initialScale, targetEscalaFinal, timeElapsed / bounceDuration);
                    // Counting down moves t from about 1 toward 0, taking the scale from 0.3 back
                    // toward the start scale.
                    timeElapsed -= Time.deltaTime;
                    yield return null;
                } else {
                    yield break;
                }
            }

        }        
    }

    public void CambiarEscena(string nombreEscena)
    {
        // LoadScene in its default single mode unloads the current scene, and this object goes
        // with it unless validarRespuesta has already marked it DontDestroyOnLoad.
        SceneManager.LoadScene(nombreEscena);
    }
    

    // variables escena y musica
    public float bpm = 128f; // BPM de la cancion
    /// <summary>
    /// Starts at 1 rather than 0, so the first cycle reaches beat 4 after three beats; the reset at
    /// beat 16 uses 0.
    /// </summary>
    private int contadorBit = 1;
    private int contadorTiempoHabilitadoConvertitVozATexto = 1;
    public float pulseSpeed = 1f; // Velocidad de la pulsación en segundos
    public float pulseMagnitude = 0.1f; // Magnitud de la pulsación (hasta qué tan grande debe hacerse)
    /// <summary>
    /// Operand, sign, result and icon objects are all created at this scale before BounceEffect
    /// shrinks them, and the bounce's growth phase needs it above 0.35.
    /// </summary>
    public float initialScale = 1.5f; // escala inicial de los prefab
    public float finalScale = 0.2f; // escala final de los prefab
    public float finalEscalaAumentada = 0.3f;// escala final y hacer un efecto de aumento de tamaño
    public float bounceDuration = 0.5f; // Duración del rebote
    public float intensidadCambio = 0.5f; // transparencia al timepo de la musica

    /// <summary>
    /// Loaded by validarRespuesta when the last life is lost; it must match a scene name included
    /// in the build.
    /// </summary>
    private string nombreEscenaResumen = "escenaResumenNivel";

    /// <summary>
    /// A nested MonoBehaviour that makes its own object pulse. Each frame, the scale is the scale
    /// captured in Start multiplied by 1 + PingPong(time × pulseSpeed, pulseMagnitude). With the
    /// defaults, the factor climbs from 1 to 1.1 in 0.1 s and falls back in 0.1 s, a 0.2 s cycle.
    /// </summary>
    public class PalpitatingEffect : MonoBehaviour
    {
        public float pulseSpeed = 1f; // Velocidad de la pulsación en segundos
        public float pulseMagnitude = 0.1f; // Magnitud de la pulsación (hasta qué tan grande debe hacerse)

        /// <summary>
        /// Captured once in Start, so every frame's scale is computed from this value, and scale
        /// changes made to the object by other code after Start are overwritten.
        /// </summary>
        private Vector3 initialScale; // Escala inicial del objeto

        void Start()
        {
            // Guardar la escala inicial del objeto
            initialScale = transform.localScale;
        }

        /// <summary>
        /// PingPong bounces between 0 and pulseMagnitude, so the object never shrinks below its
        /// captured scale; a larger pulseSpeed only shortens the cycle.
        /// </summary>
        void Update()
        {
            // Calcular la escala actual con un vaivén
            float scaleFactor = 1 + Mathf.PingPong(Time.time * pulseSpeed, pulseMagnitude);
            
            // Aplicar la escala actual al objeto
            transform.localScale = initialScale * scaleFactor;
        }
    }

}
