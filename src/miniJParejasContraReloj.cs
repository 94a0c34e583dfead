/*
 * Runs a timed matching game on one multiplication table. Five operation buttons show "table X n",
 * and five result buttons show the same five products in shuffled order; the player pairs them by
 * clicking an operation and then a result. Start reads the table from PlayerPrefs, starts the
 * countdown coroutine and builds the first board through definirValorDelMultiplicador,
 * asignarOpcionesDeRespuesta and asignarResultadoAlBoton, which must run in that order. Each
 * result click is scored by validarSobreQueOperacionSeDioClick, which adjusts hits, misses and
 * coins, shows a fading icon and, half a second later, rebuilds the whole board. When the
 * countdown reaches zero, the play UI is swapped for the totals and the session statistics are
 * posted to a server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class miniJParejasContraReloj : MonoBehaviour
{
    public Button botonOperacion1;
    public Button botonOperacion2;
    public Button botonOperacion3;
    public Button botonOperacion4;
    public Button botonOperacion5;
    public Button botonResultado1;
    public Button botonResultado2;
    public Button botonResultado3;
    public Button botonResultado4;
    public Button botonResultado5;
    public Button botonSiguiente;
    public TextMeshProUGUI textoTitulo;
    public TextMeshProUGUI textoBotonOperacion1;
    public TextMeshProUGUI textoBotonOperacion2;
    public TextMeshProUGUI textoBotonOperacion3;
    public TextMeshProUGUI textoBotonOperacion4;
    public TextMeshProUGUI textoBotonOperacion5;
    public TextMeshProUGUI textoBotonResultado1;
    public TextMeshProUGUI textoBotonResultado2;
    public TextMeshProUGUI textoBotonResultado3;
    public TextMeshProUGUI textoBotonResultado4;
    public TextMeshProUGUI textoBotonResultado5;
    public GameObject GOtextoIndicaciones;
    public GameObject imagenAciertos;
    public GameObject imagenErrores;       
    public GameObject GOtextoAciertos;
    public GameObject GOtextoErrores;
    public TextMeshProUGUI textoAciertos; 
    public TextMeshProUGUI textoErrores;
    /// <summary>
    /// The table being practised, read from "titulo_resumen"; every operation and every result uses
    /// it as the left factor.
    /// </summary>
    public int multiplicando;
    /// <summary>
    /// After definirValorDelMultiplicador this holds only the last of its 50 random draws; the
    /// per-button factors live in opcionesDeresultado and the respuestaoperacionBoton fields.
    /// </summary>
    public int multiplicador;
    public int cantidadDerespuestasSeleccionadas;
    /// <summary>
    /// Correct product for operation button 1, with buttons 2 to 5 following the same pattern. It
    /// is compared as text with the clicked result label, and both sides come from int.ToString, so
    /// equal numbers give equal strings.
    /// </summary>
    public int respuestaoperacionBoton1;
    public int respuestaoperacionBoton2;
    public int respuestaoperacionBoton3;
    public int respuestaoperacionBoton4;
    public int respuestaoperacionBoton5;
    /// <summary>
    /// After each rebuild this holds 50 products of multiplicando. Only indices 0 to 4 are shuffled
    /// and shown on the result buttons.
    /// </summary>
    public int[] opcionesDeresultado;
    /// <summary>
    /// Hit and miss counts for the scene; Start does not reset them, so they begin at their
    /// serialized values.
    /// </summary>
    public int aciertos;
    public int errores;
    public int puntaje;         //el puntaje del usuario en la sesión                                   
    /// <summary>
    /// Incremented once per result click, so it counts answered pairs whether right or wrong.
    /// </summary>
    public int cantidadDeOperacionesDelNivel;   //la cantidad de operaciones del miniJuego
    /// <summary>
    /// Loaded from the "monedas" preference in Start. A hit adds 100 and a miss subtracts 20,
    /// floored at zero. It is written back to PlayerPrefs only in seleccionarNuevoNivel.
    /// </summary>
    public int monedasRecolectadas; // monedas que tengo acumuladas

    /// <summary>
    /// Key of the last clicked operation button, for example "botonOperacion3". The same literal
    /// strings are matched in validarSobreQueOperacionSeDioClick, DesvanecerObjeto and
    /// esperarUnTiempo, so renaming one means renaming all of them.
    /// </summary>
    public string botonDeLaOperacionSeleccionado;
    /// <summary>
    /// Key of the last clicked result button; esperarUnTiempo reads it to show that button again.
    /// </summary>
    public string botonDeLaRespuestaSeleccionado;
    /// <summary>
    /// Scene name loaded by seleccionarNuevoNivel.
    /// </summary>
    public string nivelACargar;
    public string codigoDelJuego;

    public float tiempoDelNivel;             // Tiempo transcurrido desde que se inició el estado en segundos
    private int segundosTranscurridos;       // Variable para almacenar los segundos transcurridos en el estado

    public GameObject iconoAcierto;
    public GameObject iconoError;
    public GameObject posicionIconoAciertoFallo;

    public GameObject GObotonOperacion1;
    public GameObject GObotonOperacion2;
    public GameObject GObotonOperacion3;
    public GameObject GObotonOperacion4;
    public GameObject GObotonOperacion5;
    public GameObject GObotonResultado1;
    public GameObject GObotonResultado2;
    public GameObject GObotonResultado3;
    public GameObject GObotonResultado4;
    public GameObject GObotonResultado5;
    public GameObject GObotonSiguiente;
    public GameObject GOtextoTemporizador;

    public float duracionDesvanecimiento = 2f; // Duración del efecto de desvanecimiento en segundos
    public float alturaAscensoTextoMotivacion = 2f; // Cantidad de unidades que asciende el texto durante el desvanecimiento
    public int tiempoInicialEnSegundos = 30; // Tiempo inicial del temporizador en segundos

    /// <summary>
    /// Seconds left, lowered once per second by Temporizador; esperarUnTiempo checks it so the
    /// board is not rebuilt once time is up.
    /// </summary>
    private float tiempoRestante;
    public TextMeshProUGUI textoTemporizador;

    /// <summary>
    /// Platform label added to the statistics form; it is set in validarTipoDePlataforma.
    /// </summary>
    private string tipoDePlataforma;
   

    void Start()
    {
        // Set first so the label is ready before any statistics post.
        validarTipoDePlataforma();
       
        // This literal is replaced a few lines below, when definirValorDelMultiplicador assigns a
        // new array.
        opcionesDeresultado = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50 };
        // PlayerPrefs.GetInt returns 0 for a missing key, in which case every operation and every
        // product becomes 0.
        multiplicando = PlayerPrefs.GetInt("titulo_resumen");
        textoTitulo.text = "Repasemos la Tabla del " + multiplicando;

        GOtextoIndicaciones.SetActive(true);
        imagenAciertos.SetActive(false);
        imagenErrores.SetActive(false);       
        GOtextoAciertos.SetActive(false);
        GOtextoErrores.SetActive(false);
        GObotonOperacion1.SetActive(true);
        GObotonOperacion2.SetActive(true);
        GObotonOperacion3.SetActive(true);
        GObotonOperacion4.SetActive(true);
        GObotonOperacion5.SetActive(true);
        GObotonResultado1.SetActive(true);
        GObotonResultado2.SetActive(true);
        GObotonResultado3.SetActive(true);
        GObotonResultado4.SetActive(true);
        GObotonResultado5.SetActive(true);
        GOtextoTemporizador.SetActive(true);
        GObotonSiguiente.SetActive(false);
        // Result buttons stay visible but unclickable until an operation is picked, so no result
        // can be scored before an operation is selected.
        inactivarBotonDeResultados();

        cantidadDerespuestasSeleccionadas = 0;
        cantidadDeOperacionesDelNivel = 0;       
        tiempoDelNivel = 0f;          
        segundosTranscurridos = 0;
        // With the default of 30, the label shows "30" before the first tick.
        tiempoRestante = tiempoInicialEnSegundos;
        ActualizarTextoTemporizador();
        // The countdown runs as a coroutine, independent of the frame timer in Update.
        StartCoroutine(Temporizador());
        
        // Without the key, the coin count keeps its serialized value.
        if (PlayerPrefs.HasKey("monedas"))
        {
            monedasRecolectadas = PlayerPrefs.GetInt("monedas");
        }

        
        // Order matters. The first call draws fresh factors, the second shuffles the five visible
        // ones, and the third multiplies them in place. Running the third again on the same array
        // would multiply the values a second time.
        definirValorDelMultiplicador();
        asignarOpcionesDeRespuesta();
        asignarResultadoAlBoton();             

       audioControlador.instance.iniciarMusicaDeFondoMiniJuegos();
    }

    void Update()
    {
        // Accumulates frame time from scene start and keeps running after the countdown ends. The
        // statistics use the whole-second value taken when TemporizadorFinalizado runs.
        tiempoDelNivel += Time.deltaTime;
        segundosTranscurridos = Mathf.FloorToInt(tiempoDelNivel);

        // Escape quits the application from any state of the game.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Draws 50 factors with Random.Range(0, 11), which gives 0 to 10 because the integer upper
    /// bound is exclusive. They are stored in a fresh array that replaces opcionesDeresultado. Only
    /// draws 0 to 4 reach a case in asignarOperacionAlBoton, so they become the five visible
    /// operations. Repeats are possible, so two buttons can show the same operation.
    /// </summary>
    public void definirValorDelMultiplicador() {
        int[] opciones = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48,  49,  50 };
             

        for (int i = 0; i < 50; i++) {
            multiplicador = Random.Range(0, 11);
            opciones[i] = multiplicador;
            // asignarOperacionAlBoton reads the multiplicador field, so it must be called before
            // the next draw overwrites it; for i of 5 or more it does nothing.
            asignarOperacionAlBoton(i);
            Debug.Log("valor asignado  " + opciones[i]);
        }
        // A new array every round means asignarResultadoAlBoton always starts from raw factors,
        // not from products of an earlier round.
        opcionesDeresultado = opciones;
    }

    /// <summary>
    /// Writes "multiplicando X multiplicador" on operation button numeroDeBoton + 1 and stores the
    /// product. For example, table 7 with factor 4 gives "7 X 4" and 28. Indices outside 0 to 4 are
    /// ignored.
    /// </summary>
    public void asignarOperacionAlBoton(int numeroDeBoton) {
        switch (numeroDeBoton)
        {
            case 0:                
                textoBotonOperacion1.text = multiplicando + " X " + multiplicador;
                respuestaoperacionBoton1 = multiplicando * multiplicador;
                break;
            case 1:
                textoBotonOperacion2.text = multiplicando + " X " + multiplicador;
                respuestaoperacionBoton2 = multiplicando * multiplicador;
                break;
            case 2:
                textoBotonOperacion3.text = multiplicando + " X " + multiplicador;
                respuestaoperacionBoton3 = multiplicando * multiplicador;
                break;
            case 3:
                textoBotonOperacion4.text = multiplicando + " X " + multiplicador;
                respuestaoperacionBoton4 = multiplicando * multiplicador;
                break;
            case 4:
                textoBotonOperacion5.text = multiplicando + " X " + multiplicador;
                respuestaoperacionBoton5 = multiplicando * multiplicador;
                break;

        }
    }

    /// <summary>
    /// Fisher–Yates shuffle of indices 0 to 4 only. For i from 4 down to 1, it swaps entry i with a
    /// random j in 0..i; Next excludes its upper bound, hence i + 1. This moves the five visible
    /// factors so that result button k need not line up with operation button k. Entries 5 to 49
    /// stay where they are.
    /// </summary>
    public void asignarOpcionesDeRespuesta() { 
        System.Random random = new System.Random();
        for (int i = 4; i > 0; i--)
        {
            int j = random.Next(0, i + 1);
            int temp = opcionesDeresultado[i];
            opcionesDeresultado[i] = opcionesDeresultado[j];
            opcionesDeresultado[j] = temp;
        }
    }

    /// <summary>
    /// Multiplies every entry by multiplicando in place and writes entries 0 to 4 on the result
    /// buttons. Example with table 7: factors [3, 0, 10, 5, 3] shuffled to [5, 3, 3, 10, 0] show
    /// "35", "21", "21", "70" and "0". Because it changes the array, it must follow a fresh
    /// definirValorDelMultiplicador.
    /// </summary>
    public void asignarResultadoAlBoton() {
        for (int i = 0; i < opcionesDeresultado.Length; i++)
        {
            opcionesDeresultado[i] = opcionesDeresultado[i] * multiplicando;

            switch (i) {
                case 0:
                    textoBotonResultado1.text = opcionesDeresultado[i].ToString();                    
                    break;
                case 1:
                    textoBotonResultado2.text = opcionesDeresultado[i].ToString();
                    break;
                case 2:
                    textoBotonResultado3.text = opcionesDeresultado[i].ToString();
                    break;
                case 3:
                    textoBotonResultado4.text = opcionesDeresultado[i].ToString();
                    break;
                case 4:
                    textoBotonResultado5.text = opcionesDeresultado[i].ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Picking an operation only records its key and unlocks the result buttons. A second pick
    /// before answering just overwrites the key; the other operation handlers work the same way.
    /// </summary>
    public void clickBotonOperacion1() {
        botonDeLaOperacionSeleccionado = "botonOperacion1";        
        activarBotonDeResultados();
    }

    public void clickBotonOperacion2()
    {
        botonDeLaOperacionSeleccionado = "botonOperacion2";        
        activarBotonDeResultados();
    }

    public void clickBotonOperacion3()
    {
        botonDeLaOperacionSeleccionado = "botonOperacion3";        
        activarBotonDeResultados();
    }

    public void clickBotonOperacion4()
    {
        botonDeLaOperacionSeleccionado = "botonOperacion4";        
        activarBotonDeResultados();
    }

    public void clickBotonOperacion5()
    {
        botonDeLaOperacionSeleccionado = "botonOperacion5";        
        activarBotonDeResultados();
    }   

    /// <summary>
    /// Counts one operation, scores the pairing against this button's label, hides the button and
    /// locks every result button until another operation is picked. The other four result handlers
    /// differ only in the button they use.
    /// </summary>
    public void clickBotonRespuesta1()
    {
        cantidadDeOperacionesDelNivel = cantidadDeOperacionesDelNivel + 1;
        botonDeLaRespuestaSeleccionado = "botonRespuesta1";
        validarSobreQueOperacionSeDioClick(textoBotonResultado1.text);        
        GObotonResultado1.SetActive(false);
        inactivarBotonDeResultados();       
    }

    public void clickBotonRespuesta2()
    {
        cantidadDeOperacionesDelNivel = cantidadDeOperacionesDelNivel + 1;
        botonDeLaRespuestaSeleccionado = "botonRespuesta2";
        validarSobreQueOperacionSeDioClick(textoBotonResultado2.text);        
        GObotonResultado2.SetActive(false);
        inactivarBotonDeResultados();
    }

    public void clickBotonRespuesta3()
    {
        cantidadDeOperacionesDelNivel = cantidadDeOperacionesDelNivel + 1;
        botonDeLaRespuestaSeleccionado = "botonRespuesta3";
        validarSobreQueOperacionSeDioClick(textoBotonResultado3.text);        
        GObotonResultado3.SetActive(false);
        inactivarBotonDeResultados();
       
    }

    public void clickBotonRespuesta4()
    {
        cantidadDeOperacionesDelNivel = cantidadDeOperacionesDelNivel + 1;
        botonDeLaRespuestaSeleccionado = "botonRespuesta4";
        validarSobreQueOperacionSeDioClick(textoBotonResultado4.text);
        GObotonResultado4.SetActive(false);
        inactivarBotonDeResultados();
       
    }

    public void clickBotonRespuesta5()
    {
        cantidadDeOperacionesDelNivel = cantidadDeOperacionesDelNivel + 1;
        botonDeLaRespuestaSeleccionado = "botonRespuesta5";
        validarSobreQueOperacionSeDioClick(textoBotonResultado5.text);
        GObotonResultado5.SetActive(false);
        inactivarBotonDeResultados();
       
    }

    /// <summary>
    /// Keeps result buttons visible but not clickable; used at start and after every answer.
    /// </summary>
    public void inactivarBotonDeResultados() {
        botonResultado1.interactable = false;
        botonResultado2.interactable = false;
        botonResultado3.interactable = false;
        botonResultado4.interactable = false;
        botonResultado5.interactable = false;
    }

    /// <summary>
    /// Called from each operation click, so a result can only be chosen after an operation.
    /// </summary>
    public void activarBotonDeResultados()
    {
        botonResultado1.interactable = true;
        botonResultado2.interactable = true;
        botonResultado3.interactable = true;
        botonResultado4.interactable = true;
        botonResultado5.interactable = true;
    }

    /// <summary>
    /// Compares the stored product of the selected operation with the chosen label as strings. A
    /// hit adds to aciertos and 100 coins; a miss adds to errores and removes up to 20 coins.
    /// Either way, the operation button is hidden and esperarUnTiempo restores both buttons and
    /// rebuilds the board. Duplicate products both match: with two "21" labels, either one counts
    /// as a hit for 7 X 3. A key matching no case scores nothing, but the wait still starts.
    /// </summary>
    public void validarSobreQueOperacionSeDioClick(string ValorResultadoSeleccionado) {

        switch (botonDeLaOperacionSeleccionado) {
                       
            case "botonOperacion1":
                if (respuestaoperacionBoton1.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 1");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                }
                else
                {
                    Debug.Log("FALLA Booton 1");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                GObotonOperacion1.SetActive(false);
                break;
            case "botonOperacion2":
                if (respuestaoperacionBoton2.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 2");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                }
                else
                {
                    Debug.Log("FALLA Booton 2");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                GObotonOperacion2.SetActive(false);
                break;
            case "botonOperacion3":
                if (respuestaoperacionBoton3.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 3");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                }
                else {
                    Debug.Log("FALLA Booton 3");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                GObotonOperacion3.SetActive(false);
                break;
            case "botonOperacion4":
                if (respuestaoperacionBoton4.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 4");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                }
                else
                {
                    Debug.Log("FALLA Booton 4");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                GObotonOperacion4.SetActive(false);
                break;
            case "botonOperacion5":
                if (respuestaoperacionBoton5.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 5");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                }
                else
                {
                    Debug.Log("FALLA Booton 5");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                GObotonOperacion5.SetActive(false);
                break;
        }

        StartCoroutine(esperarUnTiempo());
    }

    /// <summary>
    /// Shows the icon, plays an effect through audioControlador and starts the fade, which hides
    /// the icon again when it ends; mostrarIconoDeError does the same with the error icon.
    /// </summary>
    public void mostrarIconoDeAcierto()
    {
        iconoAcierto.SetActive(true);
        audioControlador.instance.reproducirEfectoDeSonido(14);
        StartCoroutine(DesvanecerObjeto(iconoAcierto));

    }

    public void mostrarIconoDeError()
    {
        iconoError.SetActive(true);
        audioControlador.instance.reproducirEfectoDeSonido(13);
        StartCoroutine(DesvanecerObjeto(iconoError));

    }

    /// <summary>
    /// Fades the icon's material alpha from 1 to 0 while raising it over duracionDesvanecimiento
    /// seconds, then deactivates it. With the defaults of 2 seconds and 2 units, half a second in
    /// gives progress 0.25, so alpha is 0.75 and the icon sits 0.5 units above its starting height.
    /// An object without a Renderer or material only logs an error and stays active.
    /// </summary>
    private IEnumerator DesvanecerObjeto(GameObject objeto)
    {
        Renderer renderer = objeto.GetComponent<Renderer>();
        string nombreDelObjeto = objeto.name;

        if (renderer != null && renderer.material != null)
        {
            Material material = renderer.material;
            float tiempoInicio = Time.time;

            // The first pass runs in the same frame with progress 0, which sets alpha back to 1,
            // so a reused icon starts fully opaque.
            while (Time.time - tiempoInicio < duracionDesvanecimiento)
            {
                // Calcular la opacidad (alfa) en el tiempo actual
                float nuevaAlpha = Mathf.Lerp(1f, 0f, (Time.time - tiempoInicio) / duracionDesvanecimiento);
                
                // Actualizar el color del material con la nueva opacidad
                Color nuevoColor = material.color;
                nuevoColor.a = nuevaAlpha;
                material.color = nuevoColor;

                // Calcular la posición del objeto durante el desvanecimiento
                float alturaDeAscenso = (((Time.time - tiempoInicio) / duracionDesvanecimiento) * alturaAscensoTextoMotivacion);
           
                // Icons with these two names start 4 units above the anchor; any other icon starts
                // 2 units above it.
                if (nombreDelObjeto == "iconoAcierto2" || nombreDelObjeto == "iconoError2")
                {
                    Vector3 nuevaPosicion = posicionIconoAciertoFallo.transform.position + Vector3.up * 4 + (Vector3.up * alturaDeAscenso);

                    // Sets x to the column of the selected operation. The field is read every
                    // frame, so picking another operation mid-fade moves the icon to that column.
                    switch (botonDeLaOperacionSeleccionado)
                    {
                        case "botonOperacion1":
                            nuevaPosicion.x = -6.7f;
                            break;
                        case "botonOperacion2":
                            nuevaPosicion.x = -3.3f;
                            break;
                        case "botonOperacion3":
                            nuevaPosicion.x = -0.2f;
                            break;
                        case "botonOperacion4":
                            nuevaPosicion.x = 3.2f;
                            break;
                        case "botonOperacion5":
                            nuevaPosicion.x = 6.4f;
                            break;
                    }
                    objeto.transform.position = nuevaPosicion;
                }
                else { 
                    Vector3 nuevaPosicion = posicionIconoAciertoFallo.transform.position + Vector3.up * 2 + (Vector3.up * alturaDeAscenso);

                    // Same column positions as the branch above, for the lower starting height.
                    switch (botonDeLaOperacionSeleccionado)
                    {
                        case "botonOperacion1":
                            nuevaPosicion.x = -6.7f;
                            break;
                        case "botonOperacion2":
                            nuevaPosicion.x = -3.3f;
                            break;
                        case "botonOperacion3":
                            nuevaPosicion.x = -0.2f;
                            break;
                        case "botonOperacion4":
                            nuevaPosicion.x = 3.2f;
                            break;
                        case "botonOperacion5":
                            nuevaPosicion.x = 6.4f;
                            break;
                    }
                    objeto.transform.position = nuevaPosicion;
                }

                // Waits one frame between fade steps, so the fade follows real frame timing.
                yield return null;
            }

            // Desactivar el objeto al finalizar el desvanecimiento
            objeto.SetActive(false);
        }
        else
        {
            Debug.LogError("Renderer o material no encontrados en el objeto.");
        }
    }


    /// <summary>
    /// Copies both selected keys before the half-second wait, so clicks made during the wait do not
    /// change which buttons are restored. If time remains afterwards, the hidden operation and
    /// result buttons are shown again and the full board is regenerated. Once the countdown has
    /// reached zero, nothing is restored and the results screen is left as it is.
    /// </summary>
    public IEnumerator esperarUnTiempo()
    {
        string operacionSeleccionada = botonDeLaOperacionSeleccionado;
        string respuestaSeleccionada = botonDeLaRespuestaSeleccionado;
        yield return new WaitForSeconds(0.5f);
        if (tiempoRestante > 0)
        {          
            switch (operacionSeleccionada) {

                case "botonOperacion1":
                    GObotonOperacion1.SetActive(true);                   
                    break;
                case "botonOperacion2":
                    GObotonOperacion2.SetActive(true);                   
                    break;
                case "botonOperacion3":
                    GObotonOperacion3.SetActive(true);                   
                    break;
                case "botonOperacion4":
                    GObotonOperacion4.SetActive(true);                   
                    break;
                case "botonOperacion5":
                    GObotonOperacion5.SetActive(true);                   
                    break;
            }
            switch (respuestaSeleccionada)
            {
                case "botonRespuesta1":
                    GObotonResultado1.SetActive(true);
                    break;
                case "botonRespuesta2":
                    GObotonResultado2.SetActive(true);
                    break;
                case "botonRespuesta3":
                    GObotonResultado3.SetActive(true);
                    break;
                case "botonRespuesta4":
                    GObotonResultado4.SetActive(true);
                    break;
                case "botonRespuesta5":
                    GObotonResultado5.SetActive(true);
                    break;
            }
            asignarNuevaOperacion();
        }      
    }

    /// <summary>
    /// Rebuilds all five operations and results in the order the setup requires: draw, shuffle,
    /// multiply.
    /// </summary>
    public void asignarNuevaOperacion() {
       
           definirValorDelMultiplicador();
           asignarOpcionesDeRespuesta();
           asignarResultadoAlBoton();
      
    }

    /// <summary>
    /// Stops the minigame music, saves the coin total under "monedas" and loads nivelACargar; this
    /// is the only place coins are persisted.
    /// </summary>
    public void seleccionarNuevoNivel(){
        audioControlador.instance.detenerMusicaDeFondoMiniJuegos();
        PlayerPrefs.SetInt("monedas", monedasRecolectadas);
        SceneManager.LoadScene(nivelACargar);
    }

    private void aumentarPuntos()
    {
        // A hit adds 100 coins, with no upper cap.
        monedasRecolectadas = monedasRecolectadas + 100;
    }

    /// <summary>
    /// Subtracts 20 coins but never goes below zero: 120 becomes 100, while 15 becomes 0.
    /// </summary>
    private void restarPuntos()
    {
        if (monedasRecolectadas >= 20)
        {
            monedasRecolectadas = monedasRecolectadas - 20;
        }
        else
        {
            monedasRecolectadas = 0;
        }

    }

    //FUNCIONES PARA ENVIAR ESTADISTICAS AL SERVIDOR

    public void enviarEstadisticasAlServidor()
    {
        // Reads the user key if present. An empty or missing value falls back to a fixed
        // placeholder, so the form always carries an email field.
        string correoUsuario = "";
        if (PlayerPrefs.HasKey("usuario"))
        {
            correoUsuario = PlayerPrefs.GetString("usuario");
        }
        if (correoUsuario == "" || correoUsuario == null)
        {
            correoUsuario = "sin-registrar@stats.example";
        }

        if (correoUsuario != "")
        {
            // Refreshes codigoDelJuego before it is added to the form.
            validarCodigoDeJuego();

            System.DateTime fechaActual = System.DateTime.Now;
            // Local clock time in 24-hour format with seconds.
            string fechaActualText = fechaActual.ToString("yyyy-MM-dd HH:mm:ss");
            string nivelRealidadAumentada = "no";
            WWWForm form = new WWWForm();
            form.AddField("correo", correoUsuario);
            form.AddField("aciertos", aciertos);
            form.AddField("fallas", errores);
            form.AddField("operacionesTotales", cantidadDeOperacionesDelNivel);
            // Whole seconds since scene start at the moment of the call, which is about the
            // countdown length when sent from TemporizadorFinalizado.
            form.AddField("tiempo", segundosTranscurridos);
            // The running coin total, including coins from earlier sessions, is sent as the score.
            form.AddField("puntaje", monedasRecolectadas);
            form.AddField("tabla", multiplicando);
            form.AddField("modo_juego", "off");
            form.AddField("fecha", fechaActualText);
            form.AddField("codigoDelJuego", codigoDelJuego);
            form.AddField("nivelRealidadAumentada", nivelRealidadAumentada);
            form.AddField("nombreNivelJugado", "Mini Juego Contra Reloj");
            form.AddField("tipoDePlataforma", tipoDePlataforma);           

            // The request runs as a coroutine, so the game continues while it is in flight.
            StartCoroutine(EnviarSolicitudPOST("https://stats.example/scripts/sam/set-estadisticas-nivel.php", form));
        }
    }

    /// <summary>
    /// Uses the stored activation code, or "N/A" when none has been saved.
    /// </summary>
    public void validarCodigoDeJuego()
    {
        //codigo_activacion
        if (PlayerPrefs.HasKey("codigo_activacion"))
        {
            codigoDelJuego = PlayerPrefs.GetString("codigo_activacion");
        }
        else
        {
            codigoDelJuego = "N/A";
        }
    }

    /// <summary>
    /// Posts the form and logs the outcome; failures are only logged, with no retry. The using
    /// block disposes the request when the coroutine finishes.
    /// </summary>
    private IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();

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

    /// <summary>
    /// Lowers tiempoRestante once per second of scaled time and refreshes the label. With the
    /// default of 30, it ends after about 30 seconds. A starting value of 0 or less skips the loop
    /// and ends the game immediately.
    /// </summary>
    private IEnumerator Temporizador()
    {
        while (tiempoRestante > 0)
        {
            yield return new WaitForSeconds(1); // Espera un segundo
            tiempoRestante--;
            ActualizarTextoTemporizador();
        }

        TemporizadorFinalizado();
    }

    private void ActualizarTextoTemporizador()
    {
        // tiempoRestante only takes whole-number steps here, so the label shows plain numbers such
        // as "29".
        textoTemporizador.text = tiempoRestante.ToString();
    }

    /// <summary>
    /// Runs once, when the countdown ends. It hides the play UI, shows the hit and miss totals,
    /// posts the statistics and reveals the next button. Coins are not saved here.
    /// </summary>
    private void TemporizadorFinalizado()
    {        
            Debug.Log("¡El temporizador ha terminado! aciertos: "+ aciertos+" fallos "+errores);
            GOtextoIndicaciones.SetActive(false);                    
            GObotonOperacion1.SetActive(false);
            GObotonOperacion2.SetActive(false);
            GObotonOperacion3.SetActive(false);
            GObotonOperacion4.SetActive(false);
            GObotonOperacion5.SetActive(false);
            GObotonResultado1.SetActive(false);
            GObotonResultado2.SetActive(false);
            GObotonResultado3.SetActive(false);
            GObotonResultado4.SetActive(false);
            GObotonResultado5.SetActive(false);
            GOtextoTemporizador.SetActive(false);
            imagenAciertos.SetActive(true);
            imagenErrores.SetActive(true);            
            GOtextoAciertos.SetActive(true);
            GOtextoErrores.SetActive(true);

            textoAciertos.text = aciertos.ToString();
            textoErrores.text = errores.ToString();
            enviarEstadisticasAlServidor();
            GObotonSiguiente.SetActive(true);
       
    }

    /// <summary>
    /// Sets the platform label sent with statistics to a fixed value.
    /// </summary>
    public void validarTipoDePlataforma() {       
        tipoDePlataforma = "windows";
    }
}
