/*
 * Runs the main menu: button handlers load the play scene in normal or builder mode, quit, open
 * the plans page, toggle confirmation panels and erase saved progress for a new game. On Start it
 * reads the stored "usuario" value. If that value is non-empty, it posts it to the server in a
 * coroutine whose reply writes "juego_en_modo_demo" as "no" or "si". A missing or empty value sets
 * demo mode at once. State reaches the rest of the game only through PlayerPrefs string keys, with
 * "si" and "no" as flag values, and several handlers need the audioControladorMenu singleton to
 * exist for their click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Networking; 



public class menuPrincipal : MonoBehaviour
{
    /// <summary>
    /// Builder-mode flag mirrored into "juego_en_modo_constructor". Both scene-loading paths
    /// overwrite it before storing, so the Inspector value never reaches the saved key.
    /// </summary>
    public string modoConstructor = "no";

    /// <summary>
    /// Starts as "si". Only a recognised server reply in EnviarSolicitudPOST sets it to "no", and
    /// each change is copied into "juego_en_modo_demo".
    /// </summary>
    public string juegoEnModoDemo = "si";

    /// <summary>
    /// Filled from the "usuario" preference and sent to the server as the form field "value".
    /// </summary>
    private string correoRegistradoDelJugador = "";


    // Enlaces de compartir el juego
    public string mensaje = "¡Echa un vistazo a este increíble juego para practicar las tablas de multiplicar!. Permite que las matemáticas sean algo genial para tus hijos";
    public string enlaceDelJuego = "https://tablas-juego.example";
    public string urlPlanesDePago = "https://tablas-juego.example/planes/";


    // Escenas para cuando se inicie o se continue
    public string escenaInicial; 
    /// <summary>
    /// Target scene for both continuarJuego and iniciarEnModoconstructor. The two differ only in
    /// the builder flag they store before loading.
    /// </summary>
    public string escenaContinuarJuego;
    
    // Botones
    public GameObject botonDeContinuarJuego;

    //Paneles
    public GameObject panelReiniciarJuego;
    public GameObject panelExplicacionTeclado;

    public GameObject botonCompartir;

    
    // Start is called before the first frame update
    void Start()
    {
        // Runs on each menu load, so the demo flag is refreshed every visit. The server reply
        // arrives later, after Start has returned.
        validarSiTieneUnCodigoActivo(); 

        // Hidden on every menu load, whatever its active state in the scene.
        botonCompartir.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape quits from the menu. Application.Quit has no effect inside the Editor.
        if(Input.GetKeyDown("escape")){
            Application.Quit();
        }
    }

    public void continuarJuego(){
        panelExplicacionTeclado.SetActive(false);
        modoConstructor = "no";
        // Written before the load, so the stored flag is "no" even if an earlier session left it
        // "si".
        PlayerPrefs.SetString("juego_en_modo_constructor", modoConstructor);
        SceneManager.LoadScene(escenaContinuarJuego);
    }

    public void mostrarPanelExplicacionTeclado(){
        panelExplicacionTeclado.SetActive(true);
    }
    

    public void iniciarEnModoconstructor(){
        modoConstructor = "si";
        PlayerPrefs.SetString("juego_en_modo_constructor", modoConstructor);
        SceneManager.LoadScene(escenaContinuarJuego);
    }

    
    public void iniciarJuego(){
        

        audioControladorMenu.instance.reproducirEfectoDeSonido(0);

        
        
        
        // Carge la escena inicial o super
        SceneManager.LoadScene(escenaInicial);
        
        
        
        ///// RESETEAR DATOS DE TODOS LOS JUGADORES /////
        PlayerPrefs.DeleteKey("ver_resultado");
        // LoadScene only completes on the next frame, so every deletion below still runs within
        // this call, before the new scene is set up.
        PlayerPrefs.DeleteKey("estado_musica");
        PlayerPrefs.DeleteKey("estado_sonidos");

        PlayerPrefs.DeleteKey("monedas");
        PlayerPrefs.DeleteKey("gemas");
        PlayerPrefs.DeleteKey("vidas");

        PlayerPrefs.DeleteKey("titulo_resumen");
        PlayerPrefs.DeleteKey("aciertos");
        PlayerPrefs.DeleteKey("porcentaje_aciertos");
        PlayerPrefs.DeleteKey("errores");
        PlayerPrefs.DeleteKey("porcentaje_errores");
        PlayerPrefs.DeleteKey("tiempo_nivel");
        PlayerPrefs.DeleteKey("nivel_jugado");

        // Eliminar la cantidad de monedas ganadas por tabla
        PlayerPrefs.DeleteKey("tablaDel2_monedas");
        // Per-table keys cover tables 2 to 9. Each table has a _monedas, _tiempo and _desbloqueado
        // entry, and all of them are removed here.
        PlayerPrefs.DeleteKey("tablaDel3_monedas");
        PlayerPrefs.DeleteKey("tablaDel4_monedas");
        PlayerPrefs.DeleteKey("tablaDel5_monedas");
        PlayerPrefs.DeleteKey("tablaDel6_monedas");
        PlayerPrefs.DeleteKey("tablaDel7_monedas");
        PlayerPrefs.DeleteKey("tablaDel8_monedas");
        PlayerPrefs.DeleteKey("tablaDel9_monedas");

        // Eliminar el tiempo en que se resolvio una tabla
        PlayerPrefs.DeleteKey("tablaDel2_tiempo");
        PlayerPrefs.DeleteKey("tablaDel3_tiempo");
        PlayerPrefs.DeleteKey("tablaDel4_tiempo");
        PlayerPrefs.DeleteKey("tablaDel5_tiempo");
        PlayerPrefs.DeleteKey("tablaDel6_tiempo");
        PlayerPrefs.DeleteKey("tablaDel7_tiempo");
        PlayerPrefs.DeleteKey("tablaDel8_tiempo");
        PlayerPrefs.DeleteKey("tablaDel9_tiempo");

        // Eliminar el estado del mundo si sera desbloqueado
        PlayerPrefs.DeleteKey("tablaDel2_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel3_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel4_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel5_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel6_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel7_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel8_desbloqueado");
        PlayerPrefs.DeleteKey("tablaDel9_desbloqueado");


        // Reiniciar las puntuaciones del jugador
        PlayerPrefs.DeleteKey("Puntuacion");
        PlayerPrefs.DeleteKey("Puntuacion");
        PlayerPrefs.DeleteKey("Puntuacion");
        PlayerPrefs.DeleteKey("Puntuacion");
        PlayerPrefs.DeleteKey("Puntuacion");

        // Reiniciar el contador de veces que inicio a jugar
        PlayerPrefs.DeleteKey("seReprodujoAudioExplicacionJuego");


        // After a new game, no builder flag is stored until continuarJuego or
        // iniciarEnModoconstructor writes one.
        PlayerPrefs.DeleteKey("juego_en_modo_constructor");

        /////// RESETEAR DATOS DE TODO EL JUEGO ///////
    }
     
    public void salirDelJuego(){
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        Application.Quit();
    }

    public void validarSiTieneUnCodigoActivo(){

       
        
        // Both cases fall back to demo mode: a missing key and an empty stored value. Each also
        // writes an empty "usuario", so the key exists afterwards.
        if (PlayerPrefs.HasKey("usuario"))
        {
            
                correoRegistradoDelJugador = PlayerPrefs.GetString("usuario");

                if (correoRegistradoDelJugador != "")
                {
                    Debug.Log("Correo a validar ..... "+correoRegistradoDelJugador);

                    // Crear un formulario y añadir el campo de usuario

                WWWForm formulario = new WWWForm();
                
                // The server receives the stored value under the field name "value".
                formulario.AddField("value", correoRegistradoDelJugador);

                // Enviar la solicitud POST
                StartCoroutine(EnviarSolicitudPOST("https://tablas-juego.example/scripts/get-estado-codigo.php", formulario));
                
                }else{
                    juegoEnModoDemo = "si";
                    PlayerPrefs.SetString("juego_en_modo_demo", juegoEnModoDemo);
                    PlayerPrefs.SetString("usuario", "");
                }

          
        }else{
            juegoEnModoDemo = "si";
            PlayerPrefs.SetString("juego_en_modo_demo", juegoEnModoDemo);
            PlayerPrefs.SetString("usuario", "");
        }


        
    }

    
    /// <summary>
    /// Posts the form and turns the reply text into the demo flag. Only the exact texts
    /// "codigo-activo" and "codigo-activo-torneo" unlock the game. Any other text, including an
    /// empty reply or one with surrounding whitespace, sets demo mode. On a network or HTTP error
    /// nothing is written, so the field and the stored flag keep their earlier values. Unity stops
    /// the coroutine if this object is destroyed, for example by a scene load before the reply, and
    /// then no flag is written.
    /// </summary>
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        // The using block disposes the request after the reply is handled, on both the error and
        // the success path.
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {

        // Enviar la solicitud y esperar a que se complete
        yield return www.SendWebRequest();
            
            if (www.result != UnityWebRequest.Result.Success)
            {
                
                // Error en la solicitud
                Debug.Log("Error al enviar la solicitud: " + www.error);
                
            }
            else
                 {
                     // Obtener la respuesta del servidor
                     string respuesta = www.downloadHandler.text;

                    
                        if (respuesta == "codigo-activo")
                        {

                            Debug.Log("Videojuego Activado");
                            juegoEnModoDemo = "no";
                            PlayerPrefs.SetString("juego_en_modo_demo", juegoEnModoDemo);

                        }else if (respuesta == "codigo-activo-torneo")
                        {

                            Debug.Log("Videojuego Activado para un Torneo");
                            juegoEnModoDemo = "no";
                            PlayerPrefs.SetString("juego_en_modo_demo", juegoEnModoDemo);

                        }else{
                        
                            Debug.Log("Respuest aservidor: "+respuesta);
                            juegoEnModoDemo = "si";
                            PlayerPrefs.SetString("juego_en_modo_demo", juegoEnModoDemo);
                        }
                    
                 }
        
        }
            
               
        
    }

    

    public void CompartirJuegoEnRedes(){
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);

        string mensajeCompleto = mensaje +" "+ enlaceDelJuego;
    }

    public void AbrirUrlPlanesDePago(){
        // Opens the plans page in the system browser, with no click sound, unlike most other
        // buttons here.
        Application.OpenURL(urlPlanesDePago);
    }

    public void mostrarPanelConfirmacionReinicioJuego(){
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        // Showing the panel erases nothing. Stored progress is removed only by iniciarJuego.
        panelReiniciarJuego.SetActive(true);
    }

    public void ocultarPanelConfirmacionReinicioJuego(){
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        // Hiding the panel leaves all stored progress untouched.
        panelReiniciarJuego.SetActive(false);
    }
}
