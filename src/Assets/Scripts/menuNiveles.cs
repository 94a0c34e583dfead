/*
 * Runs the level-selection menu. On start it reads the constructor and demo flags from
 * PlayerPrefs, sets the title and notice texts, and lights the buttons of tables marked unlocked.
 * In play mode a button press fades the screen to black and then loads a scene, with Update
 * driving the fade through two shared flags. In constructor mode it opens a naming panel instead.
 * PlayerPrefs keys such as constructor_nombre_del_nivel and tipo_de_nivel_cargado carry the chosen
 * level and its source between this menu, the constructor scene and the delete flow. That flow
 * removes the level's JSON file, asks a server to deactivate it, then reloads the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.IO;
using Newtonsoft.Json;
using System.Text.RegularExpressions;


public class menuNiveles : MonoBehaviour
{

    public static menuNiveles instance;

    /// <summary>
    /// Flags are compared as the strings "si" and "no". Start replaces both from PlayerPrefs,
    /// falling back to "no" for constructor and "si" for demo when the keys are absent.
    /// </summary>
    public string juegoEnModoConstructor = "no"; //no, si
    public string juegoEnModoDemo  = "si"; //no, si

    public string urlExplicacionJuego = "https://juegos.example/como-jugar-con-realidad-aumentada";
    public string urlVideoCancionesT2 = "https://www.youtube.com/watch?v=VIDEO_ID_T2&list=PLAYLIST_ID_T2";
    public string urlVideoCancionesT7 = "https://www.youtube.com/watch?v=VIDEO_ID_T7&list=PLAYLIST_ID_T7";


    /// <summary>
    /// Scene that cargarNivel loads after its delay; it must be set before that coroutine starts.
    /// </summary>
    private string nombreEscenaACargar;
    /// <summary>
    /// Prefix of the unlock key that CambiarEscena checks, so a button must call nivelAValidar
    /// before CambiarEscena for the check to use the pressed level.
    /// </summary>
    private string nivelParaChequear;

    public Image fondoNegro;
    public GameObject contenedorFondoNegro;

    public Button botonT3;
    public Button botonT4;
    public Button botonT5;
    public Button botonT6;
    public Button botonT7;
    public Button botonT8;
    public Button botonT9;

    public Sprite imgBotonT3Activo;
    public Sprite imgBotonT4Activo;
    public Sprite imgBotonT5Activo;
    public Sprite imgBotonT6Activo;
    public Sprite imgBotonT7Activo;
    public Sprite imgBotonT8Activo;
    public Sprite imgBotonT9Activo;

    public TextMeshProUGUI textoBotonT3Activo;
    public TextMeshProUGUI textoBotonT4Activo;
    public TextMeshProUGUI textoBotonT5Activo;
    public TextMeshProUGUI textoBotonT6Activo;
    public TextMeshProUGUI textoBotonT7Activo;
    public TextMeshProUGUI textoBotonT8Activo;
    public TextMeshProUGUI textoBotonT9Activo;
    public TextMeshProUGUI textoNotificacionDemo;

    public TextMeshProUGUI textoTituloEscena;

    //para construir un nivel 
    public string constructorNombreNivel = ""; //constructor
    /// <summary>
    /// Holds "propio" or "compartido". It chooses the folder in GetFilePath and decides whether
    /// inactivarNivelEnServidor does anything.
    /// </summary>
    public string tipoDeNivelCargado = "propio";//puede ser compartido
    public GameObject panelConstructorNombreNivel;
    public GameObject panelMostrarNivelesCreados;
    public GameObject panelMostrarNivelesCompartidos;
    public TextMeshProUGUI textoConstructorMensajesNombreNivel;
    public TMP_InputField inputConstructorNombreNivel;
    public Button botonContructorNombreNivelContinuar;
    public Button botonContructorNombreNivelCancelar;
    public GameObject botonNivelesCreados;
    public GameObject botonNivelesdescargados;
    public GameObject panelConfirmarEliminacionDeNivel;
    public TextMeshProUGUI textoParaConfirmarEliminacionDeUnNivel;
    public TextMeshProUGUI textoNotificacionesSobreNivelesCreados;

    //desplazamiento izquierda derecha de los niveles
    public GameObject botonDesplazamientoDer;
    public GameObject botonDesplazamientoIzq;
    public GameObject panelBotonesNiveles;
    public GameObject panelBotonesVideos;
    //indicadores de activación
    public GameObject txtIndicadorCargaDeNivel; //indicador que al cargar xr 2 del nivel x



    /// <summary>
    /// Alpha change per second, so a full fade takes 1 / value seconds; 2 gives 0.5 s. It must not
    /// be zero, or neither the fade nor the wait in cargarNivel ends.
    /// </summary>
    public float velocidadOcultamientoFondoNegro;
    /// <summary>
    /// Read every frame by Update; the two funcion methods set one flag and clear the other, so
    /// only one fade runs at a time.
    /// </summary>
    public bool mostrarFondoNegro, ocultarFondoNegro;
    public int monedasRecolectadas;

    //para eliminar un nivel creado
    public string nombreNivelConstruidoParaJugar;
    public string nombreNivelConstruidoParaEliminar;

    private string directorioNivelesCompartidos;

    /// <summary>
    /// Table used to prefix new level names, e.g. "T2-", and for the demo gate in CambiarEscena. It
    /// starts at 2 until guardarNumeroDeLaTabla changes it.
    /// </summary>
    private int numeroDeTabla = 2;


    // Start is called before the first frame update
    void Start()
    {
        // Each unlock key is a table name plus "_desbloqueado", and unlocking table N lights the
        // button of table N+1; tablaDel2_desbloqueado = 1 activates botonT3.
        string tablaDel2 = "tablaDel2",
            tablaDel3 = "tablaDel3",
            tablaDel4 = "tablaDel4",
            tablaDel5 = "tablaDel5",
            tablaDel6 = "tablaDel6",
            tablaDel7 = "tablaDel7",
            tablaDel8 = "tablaDel8";

        txtIndicadorCargaDeNivel.SetActive(false);
        // Constructor validation runs before demo validation, so it compares against the demo
        // value set in the inspector, and validarSiEstaEnModoDemo then rewrites
        // textoNotificacionDemo in most cases.
        validarSiEstaEnModoConstructor();
        validarSiEstaEnModoDemo();
        // Depends on juegoEnModoConstructor having just been set by the validation above.
        mostrarOcultarBotonesCargarNivelesCreados();
        if (PlayerPrefs.GetInt(tablaDel2 + "_desbloqueado") == 1 )
        {
            botonT3.GetComponent<Image>().sprite = imgBotonT3Activo;
            textoBotonT3Activo.gameObject.SetActive(true);
        }

        // Only the T3 button ignores demo mode; T4 to T9 also need juegoEnModoDemo to be "no", so
        // demo players see them locked even when unlocked.
        if (PlayerPrefs.GetInt(tablaDel3 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT4.GetComponent<Image>().sprite = imgBotonT4Activo;
            textoBotonT4Activo.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(tablaDel4 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT5.GetComponent<Image>().sprite = imgBotonT5Activo;
            textoBotonT5Activo.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(tablaDel5 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT6.GetComponent<Image>().sprite = imgBotonT6Activo;
            textoBotonT6Activo.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(tablaDel6 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT7.GetComponent<Image>().sprite = imgBotonT7Activo;
            textoBotonT7Activo.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(tablaDel7 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT8.GetComponent<Image>().sprite = imgBotonT8Activo;
            textoBotonT8Activo.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(tablaDel8 + "_desbloqueado") == 1 && juegoEnModoDemo == "no")
        {
            botonT9.GetComponent<Image>().sprite = imgBotonT9Activo;
            textoBotonT9Activo.gameObject.SetActive(true);
        }


        // The HasKey guard keeps the inspector value when no coins were ever stored.
        if (PlayerPrefs.HasKey("tablaDel2_monedas"))
        {
            monedasRecolectadas = PlayerPrefs.GetInt("tablaDel2_monedas");
        }

        // The overlay is shown before fading out, so the menu appears out of black; Update hides
        // the container once alpha reaches 0.
        contenedorFondoNegro.SetActive(true);
        funcionOcultarFondoNegro();
    }

    public void nivelAValidar(string nivelAChequear)
    {
        nivelParaChequear = nivelAChequear;
    }

    /// <summary>
    /// In constructor mode it opens the naming panel and records the table rather than loading; in
    /// demo this only happens while numeroDeTabla is 2. In play mode tablaDel2 always loads, and
    /// other scenes need the nivelParaChequear unlock flag plus, in demo, the name tablaDel3.
    /// </summary>
    public void CambiarEscena(string nombreEscena)
    {
        if (juegoEnModoConstructor == "si")
        {
            if (juegoEnModoDemo == "si")
            {
                // numeroDeTabla only reflects the pressed button if guardarNumeroDeLaTabla ran
                // before this call.
                if (numeroDeTabla == 2)
                {
                    audioControladorMenu.instance.reproducirEfectoDeSonido(0);
                    panelConstructorNombreNivel.SetActive(true);
                    textoConstructorMensajesNombreNivel.text = "";
                    inputConstructorNombreNivel.text = "";
                    // Stores the table as an integer for the constructor scene; scene names
                    // outside tablaDel2 to tablaDel9 store nothing.
                    guardarNumeroTablaHaConstruir(nombreEscena);
                }
            }
            else
            {
                audioControladorMenu.instance.reproducirEfectoDeSonido(0);
                panelConstructorNombreNivel.SetActive(true);
                textoConstructorMensajesNombreNivel.text = "";
                inputConstructorNombreNivel.text = "";
                guardarNumeroTablaHaConstruir(nombreEscena);
            }
        }
        else
        {
            if (nombreEscena == "tablaDel2")
            {
                audioControladorMenu.instance.reproducirEfectoDeSonido(0);
                nombreEscenaACargar = nombreEscena;
                StartCoroutine(cargarNivel());
            }

            // The key comes from nivelParaChequear, not nombreEscena. If nivelAValidar was never
            // called the key is just "_desbloqueado", which GetInt reads as 0 when absent, so
            // nothing loads.
            if (PlayerPrefs.GetInt(nivelParaChequear + "_desbloqueado") == 1)
            {

                //si el jugador puede construir un nivel propio 
                //todos los botones estaran activos ================================================
                if (juegoEnModoDemo == "no" || nombreEscena == "tablaDel3")
                {
                    audioControladorMenu.instance.reproducirEfectoDeSonido(0);
                    nombreEscenaACargar = nombreEscena;
                    StartCoroutine(cargarNivel());
                }

            }
        }

    }

    /// <summary>
    /// Hides the level buttons, shows the loading text, starts the fade to black and waits for it
    /// plus a quarter second. With a speed of 4 that is 0.25 + 0.25 = 0.5 s before the scene loads.
    /// </summary>
    public IEnumerator cargarNivel()
    {
        panelBotonesNiveles.SetActive(false);
        botonDesplazamientoDer.SetActive(false);
        txtIndicadorCargaDeNivel.SetActive(true);
        funcionMostrarFondoNegro();
        yield return new WaitForSeconds((1f / velocidadOcultamientoFondoNegro) + .25f);
        SceneManager.LoadScene(nombreEscenaACargar);
    }

    public void regresarAlMenuPrincipal()
    {
        // Reuses cargarNivel, so returning to the main menu gets the same fade and delay.
        nombreEscenaACargar = "menuPrincipal";
        StartCoroutine(cargarNivel());

        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
    }

    // Update is called once per frame
    void Update()
    {
        if (mostrarFondoNegro)
        {
            // MoveTowards clamps at the target, so alpha lands exactly on 1 and the equality test
            // below ends the fade; at speed 2 and 60 fps each step is about 0.033.
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b,
                    Mathf.MoveTowards(fondoNegro.color.a, 1f, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if (fondoNegro.color.a == 1f)
            {
                mostrarFondoNegro = false;
                // The overlay stays active after fading in so the screen remains black until the
                // scene loads.
                contenedorFondoNegro.SetActive(true);
            }
        }

        if (ocultarFondoNegro)
        {
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b,
                Mathf.MoveTowards(fondoNegro.color.a, 0f, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if (fondoNegro.color.a == 0f)
            {
                ocultarFondoNegro = false;
                // Deactivating the container removes the invisible overlay once the fade-out
                // finishes.
                contenedorFondoNegro.SetActive(false);
            }
        }

        // Escape, which Unity also reports for the Android back button, quits the application from
        // this menu.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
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


    /// <summary>
    /// A missing key means demo. A stored value other than "si" or "no" is kept as is and leaves
    /// the notice text unchanged.
    /// </summary>
    public void validarSiEstaEnModoDemo()
    {
        //si el jugador ha instalado la version 2 en su dispositivo, por tanto
        //puede ser remplazada por ===> juego_en_modo_constructor
        if (PlayerPrefs.HasKey("juego_en_modo_demo"))
        {
            juegoEnModoDemo = PlayerPrefs.GetString("juego_en_modo_demo");

            if (juegoEnModoDemo == "si")
            {
                textoNotificacionDemo.text = "DEMO, juega hasta la tabla del 3, o construye la tabla del 2.";
            }
            if (juegoEnModoDemo == "no")
            {
                juegoEnModoDemo = "no";
                textoNotificacionDemo.text = "Videojuego Activado";
            }
        }
        else
        {
            //si el jugador no tiene insalada la version V2 por tanto 
            //no esta disponible el constructor
            juegoEnModoDemo = "si";
            textoNotificacionDemo.text = "Modo demo, juego activo hasta la tabla del 3.";
        }
    }

    /// <summary>
    /// Sets the title to building or playing. The demo notices written here use the flag as it
    /// stands at call time, before validarSiEstaEnModoDemo has read PlayerPrefs when called from
    /// Start.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {

        //si el jugador ha instalado la version 2 en su dispositivo, por tanto
        //puede ser remplazada por ===> juego_en_modo_constructor
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                textoTituloEscena.text = "Selecciona \r\nel \r\nnivel a construir";
                juegoEnModoConstructor = "si";


                if (juegoEnModoDemo == "si")
                {
                    textoNotificacionDemo.text = "Modo DEMO: Solo puedes construir y jugar la tabla del 2";

                }
            }
            else if (juegoEnModoConstructor == "no")
            {
                textoTituloEscena.text = "Selecciona \r\nla \r\ntabla a jugar";
                juegoEnModoConstructor = "no";

                if (juegoEnModoDemo == "si")
                {
                    textoNotificacionDemo.text = "DEMO, juega hasta la tabla del 3, o construye la tabla del 2.";
                }
            }
        }
        else
        {
            //si el jugador no tiene insalada la version V2 por tanto 
            //no esta disponible el constructor
            juegoEnModoConstructor = "no";
            textoTituloEscena.text = "Selecciona \r\nla \r\ntabla a jugar";

        }

    }


    //disparar escena ar para nivel 2
    public void cargarNivelAR_T2()
    {
        // Loads the AR scene directly with no fade; demo players get a separate demo scene.
        if (juegoEnModoDemo == "no")
        {
            SceneManager.LoadScene("ARtablaDel2");
        }
        else
        {
            SceneManager.LoadScene("ARtablaDel2Demo");
        }
    }

    //abrir url con la explicación del juego
    public void AbrirUrlExplicacionJuegoRa()
    {
        Application.OpenURL(urlExplicacionJuego);
    }


    /****************************************************************************
     * METODOS PARA CONSTRUIR NIVEL
     * ===============================================================
     * acciones con botón continuar y cancelar
    *****************************************************************************/
    public void constructorContinuar()
    {
        // Both checks apply to the raw input, and LimpiarTexto runs only afterwards, so the stored
        // name can end up shorter than 7 characters.
        if (inputConstructorNombreNivel.text == "")
        {
            textoConstructorMensajesNombreNivel.text = "En nombre del nivel no puede estar vacío.";
            return;
        }
        else if (inputConstructorNombreNivel.text.Length < 7)
        {
            textoConstructorMensajesNombreNivel.text = "En nombre del nivel, debe tener mínimo, 7 caracteres.";
            return;

        }

        constructorNombreNivel = LimpiarTexto(inputConstructorNombreNivel.text);
        // Builds "T<table>-<clean name>-<Unix seconds>"; "Mi nivel 1" on table 2 becomes "T2-Mi
        // nivel 1-" followed by the current seconds, which keeps names distinct across seconds.
        constructorNombreNivel = "T" + numeroDeTabla + "-" + constructorNombreNivel;

        long unixTime = new System.DateTimeOffset(System.DateTime.UtcNow).ToUnixTimeSeconds();
        constructorNombreNivel = constructorNombreNivel + "-" + unixTime;

        textoConstructorMensajesNombreNivel.text = "";
        // The constructor scene reads these keys to know which level to create and that it is the
        // player's own.
        PlayerPrefs.SetString("constructor_nombre_del_nivel", constructorNombreNivel);
        PlayerPrefs.SetString("tipo_de_nivel_cargado", "propio");
        nombreEscenaACargar = "constructorDeNiveles";
        panelConstructorNombreNivel.SetActive(false);
        SceneManager.LoadScene(nombreEscenaACargar);
    }

    public void constructorCancelar()
    {
        textoConstructorMensajesNombreNivel.text = "";
        inputConstructorNombreNivel.text = "";
        constructorNombreNivel = "";
        // Writes an empty string rather than deleting the key, so later HasKey checks in play,
        // edit and delete still pass with an empty name.
        PlayerPrefs.SetString("constructor_nombre_del_nivel", constructorNombreNivel);
        panelConstructorNombreNivel.SetActive(false);
    }

    //para limpiar el texto, obtendaro por el input del usuario
    string LimpiarTexto(string texto)
    {
        // Eliminar espacios al inicio y al final
        texto = texto.Trim();

        // Eliminar caracteres especiales usando una expresión regular
        texto = Regex.Replace(texto, @"[^a-zA-Z0-9_\-@. ]", "");

        // Limitar a un máximo de 50 caracteres
        texto = texto.Substring(0, Mathf.Min(texto.Length, 50));

        // Example: "  Mi nivel #1!  " is trimmed to "Mi nivel #1!", then the regex drops # and !
        // to give "Mi nivel 1". Accented letters also fall outside the allowed ASCII class and are
        // removed, and the result is cut to 50 characters.
        return texto;
    }




    //abrir y cerrar panel que muestra los niveles creados
    /*****************************************************
    * mostrar los niveles que el jugador ha creado
    *********************************************************/
    public void constructorAbrirPanelMostrarNivelesCreados()
    {
        // Storing the type here decides which folder GetFilePath uses when a level from this panel
        // is later deleted.
        panelMostrarNivelesCreados.SetActive(true);
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        textoNotificacionesSobreNivelesCreados.text = "";
        tipoDeNivelCargado = "propio";
        PlayerPrefs.SetString("tipo_de_nivel_cargado", tipoDeNivelCargado);
    }
    public void constructorCerrarPanelMostrarNivelesCreados()
    {
        textoNotificacionesSobreNivelesCreados.text = "";
        panelMostrarNivelesCreados.SetActive(false);
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        tipoDeNivelCargado = "propio";
        PlayerPrefs.SetString("tipo_de_nivel_cargado", tipoDeNivelCargado);
    }
    public void constructorAbrirPanelMostrarNivelesCompartidos()
    {
        // Switching to "compartido" makes deletion look in the shared subfolder and skips the
        // server call in inactivarNivelEnServidor.
        panelMostrarNivelesCompartidos.SetActive(true);
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        textoNotificacionesSobreNivelesCreados.text = "";
        tipoDeNivelCargado = "compartido";
        PlayerPrefs.SetString("tipo_de_nivel_cargado", tipoDeNivelCargado);
    }
    public void constructorCerrarPanelMostrarNivelesCompartidos()
    {
        textoNotificacionesSobreNivelesCreados.text = "";
        panelMostrarNivelesCompartidos.SetActive(false);
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        tipoDeNivelCargado = "compartido";
        PlayerPrefs.SetString("tipo_de_nivel_cargado", tipoDeNivelCargado);
    }

    /// <summary>
    /// Play and edit both load the constructor scene and differ only in the
    /// juego_en_modo_constructor flag, "no" or "si". That flag persists, so on returning here Start
    /// shows the matching title and buttons.
    /// </summary>
    public void jugarNivelConstruido()
    {
        if (PlayerPrefs.HasKey("constructor_nombre_del_nivel"))
        {
            nombreNivelConstruidoParaJugar = PlayerPrefs.GetString("constructor_nombre_del_nivel");

            string modo = "no";
            PlayerPrefs.SetString("juego_en_modo_constructor", modo);
            nombreEscenaACargar = "constructorDeNiveles";
            panelMostrarNivelesCreados.SetActive(false);
            nombreEscenaACargar = "constructorDeNiveles";
            SceneManager.LoadScene(nombreEscenaACargar);
        }
    }
    public void editarNivelConstruido()
    {
        if (PlayerPrefs.HasKey("constructor_nombre_del_nivel"))
        {
            nombreNivelConstruidoParaJugar = PlayerPrefs.GetString("constructor_nombre_del_nivel");


            string modo = "si";
            PlayerPrefs.SetString("juego_en_modo_constructor", modo);
            panelMostrarNivelesCreados.SetActive(false);
            nombreEscenaACargar = "constructorDeNiveles";
            SceneManager.LoadScene(nombreEscenaACargar);
        }
    }

    /// <summary>
    /// Only shows the confirmation panel with the stored name; eliminarNivelConstruido performs the
    /// deletion when confirmed.
    /// </summary>
    public void confirmarEliminacionDeLNivelConstruido()
    {
        if (PlayerPrefs.HasKey("constructor_nombre_del_nivel"))
        {
            nombreNivelConstruidoParaEliminar = PlayerPrefs.GetString("constructor_nombre_del_nivel");
            Debug.Log("nivel  que se eliminara : " + nombreNivelConstruidoParaEliminar);
            panelConfirmarEliminacionDeNivel.SetActive(true);
            textoParaConfirmarEliminacionDeUnNivel.text = "Deseas eliminar\r\nel nivel  llamado:\r\n" + nombreNivelConstruidoParaEliminar;
        }
    }

    /// <summary>
    /// The file path depends on tipo_de_nivel_cargado. The server is contacted only after a local
    /// file was actually deleted; a missing file only shows a message.
    /// </summary>
    public void eliminarNivelConstruido()
    {
        if (PlayerPrefs.HasKey("constructor_nombre_del_nivel"))
        {
            nombreNivelConstruidoParaEliminar = PlayerPrefs.GetString("constructor_nombre_del_nivel");
            string filePath = GetFilePath(nombreNivelConstruidoParaEliminar);

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                Debug.Log("Nivel eliminado: " + filePath);
                
                panelConfirmarEliminacionDeNivel.SetActive(false);
                textoNotificacionesSobreNivelesCreados.text = "Nivel eliminado exitosamente";
                // GetFilePath has just refreshed tipoDeNivelCargado from PlayerPrefs, so for
                // shared levels this call does nothing and the list is not reloaded here.
                inactivarNivelEnServidor(nombreNivelConstruidoParaEliminar);

            }
            else
            {
                Debug.LogWarning("No se encontró el archivo de nivel: " + filePath);
                panelConfirmarEliminacionDeNivel.SetActive(false);
                textoNotificacionesSobreNivelesCreados.text = "No se encontró el archivo, para eliminar el nivel";
            }
        }
    }


    public void cancelarEliminarNivelConstruido()
    {

        textoParaConfirmarEliminacionDeUnNivel.text = "";
        panelConfirmarEliminacionDeNivel.SetActive(false);
        textoNotificacionesSobreNivelesCreados.text = "";


    }

    

    //obtieme la ruta al nivel
    //para listar los niveles creados, hay dos directorios para guardar los niveles
    //el primero directorio es cuando el jugador
    //crea un nivel propio y lo guarda en persistentDataPath
    //el segundo directorio es cuando el jugador ha
    //descargado un nivel de entre los creados por otro jugador ====>
    //el directorio seria dentro del anterior ese > "/compartidos"
    private string GetFilePath(string fileName)
    {


        // Shared levels live in a "compartidos" subfolder; a missing key or any other type falls
        // back to the root. For "T2-abc-123" of type propio the path is
        // persistentDataPath/T2-abc-123.json.
        if (PlayerPrefs.HasKey("tipo_de_nivel_cargado"))
        {
            tipoDeNivelCargado = PlayerPrefs.GetString("tipo_de_nivel_cargado");

            if (tipoDeNivelCargado == "propio")
            {

                return Path.Combine(Application.persistentDataPath, fileName + ".json");


            }
            else if (tipoDeNivelCargado == "compartido")
            {

                //"/compartidos"
                string basePath = Application.persistentDataPath;
                directorioNivelesCompartidos = Path.Combine(basePath, "compartidos");

                return Path.Combine(directorioNivelesCompartidos, fileName + ".json");
            }
            else
            {
                return Path.Combine(Application.persistentDataPath, fileName + ".json");
            }
        }
        else
        {
            return Path.Combine(Application.persistentDataPath, fileName + ".json");
        }

    }




    //mostrar o no los botones de los niveles creados en nivel tabla 2
    public void mostrarOcultarBotonesCargarNivelesCreados()
    {
        // In constructor mode both list buttons are hidden; otherwise only the created-levels
        // button is shown and the downloaded one keeps its current state.
        if (juegoEnModoConstructor == "si")
        {
            botonNivelesCreados.SetActive(false);
            botonNivelesdescargados.SetActive(false);
        }
        else
        {
            botonNivelesCreados.SetActive(true);
        }
    }

    /// <summary>
    /// The parameter shadows the numeroDeTabla field, so only the PlayerPrefs value changes here,
    /// never the field.
    /// </summary>
    public void guardarNumeroTablaHaConstruir(string numeroDeTabla)
    {
        switch (numeroDeTabla)
        {
            case "tablaDel2": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 2); break;
            case "tablaDel3": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 3); break;
            case "tablaDel4": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 4); break;
            case "tablaDel5": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 5); break;
            case "tablaDel6": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 6); break;
            case "tablaDel7": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 7); break;
            case "tablaDel8": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 8); break;
            case "tablaDel9": PlayerPrefs.SetInt("numero_de_tabla_a_construir", 9); break;
        }
    }

    public void guardarNumeroDeLaTabla(int numeroDeTablaRecibido)
    {
        // Feeds the level-name prefix and the demo check in CambiarEscena.
        numeroDeTabla = numeroDeTablaRecibido;
    }


    //es te metodo es para abrir el url del video
    //con el contenido multimedia de de la explicacion del juego
    public void AbrirUrlVideoCancionesT2()
    {
        Application.OpenURL(urlVideoCancionesT2);
    }

    public void AbrirUrlVideoCancionesT7()
    {
        Application.OpenURL(urlVideoCancionesT7);
    }

    //paneles botones videos y niveles
    public void mostrarPanelBotonesVideos()
    {

        // The levels and videos views are exclusive: each method shows one panel with its arrow
        // and hides the other pair.
        botonDesplazamientoDer.SetActive(false);
        panelBotonesNiveles.SetActive(false);
        botonDesplazamientoIzq.SetActive(true);
        panelBotonesVideos.SetActive(true);
    }
    public void mostrarPanelBotonesNiveles()
    {
        botonDesplazamientoDer.SetActive(true);
        panelBotonesNiveles.SetActive(true);
        botonDesplazamientoIzq.SetActive(false);
        panelBotonesVideos.SetActive(false);
    }


    /// <summary>
    /// Only own levels are reported to the server. With a connection it posts the name and local
    /// time as yyyy-MM-dd HH:mm:ss; without one it reloads the list at once, so every path for an
    /// own level ends in LoadLevels.
    /// </summary>
    public void inactivarNivelEnServidor(string nombreNivel) 
    {

        if (tipoDeNivelCargado == "propio")
        {
            //si hay red hacer el llamado
            if (wifiValidador.instance.VerificarEstadoConexion())
            {
                System.DateTime dateTime = System.DateTime.Now;

                //"2024-05-13 22:03:52";
                string fechaHoraFormateada = dateTime.ToString("yyyy-MM-dd HH:mm:ss");

                WWWForm form = new WWWForm();
                form.AddField("nombreNivel", nombreNivel);

                form.AddField("fechaHoraFormateada", fechaHoraFormateada);
                StartCoroutine(EnviarSolicitudPOST("https://juegos.example/scripts/sam/inactivar-nivel.php", form));
            }
            else
            {
                //cargar lista aunqeu no se elimino en servidor, pues no hay conexion wifi
                listarNivelesPropios.instance.LoadLevels();
            }
        }
        
    }


    /// <summary>
    /// The using block disposes the request after the coroutine resumes. Both outcomes reload the
    /// own-levels list, so a server failure still refreshes the list, and the response is only
    /// logged.
    /// </summary>
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();

            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("Error al enviar la solicitud: " + www.error);

                //cargar niveles propios aunque no se hay eliminado del serviudo, al no haber buena wifi
                //este metodo loadLevels es en el scrip listar niveles propios 
                listarNivelesPropios.instance.LoadLevels();
            }
            else
            {
                Debug.Log("Respuesta recibida: " + www.downloadHandler.text);

                //este metodo loadLevels es en el scrip listar niveles propios 
                listarNivelesPropios.instance.LoadLevels();
            }
        }
    }
}
