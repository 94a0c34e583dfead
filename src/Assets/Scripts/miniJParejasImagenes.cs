/*
 * Runs a matching mini game for one multiplication table, where five operation buttons show the
 * table times five distinct multipliers and five result buttons show the same products in shuffled
 * order. Start reads the table from PlayerPrefs, draws the multipliers and fills the operation
 * labels with their expected answers, then shuffles the multipliers and turns them into product
 * labels. Clicking an operation records its identifier string and unlocks the result buttons.
 * Clicking a result compares its label text with that operation's stored answer, updates hits,
 * errors and coins, and animates an icon over the operation's column. Correct pairs are hidden
 * after half a second and counted; at five the totals appear, statistics are posted to a server
 * and the next button is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;

public class miniJParejasImagenes : MonoBehaviour
{
    [Header("************DECLARAR LOS BOTONES DE OPERACIONES**************")]
    public Button botonOperacion1;
    public Button botonOperacion2;
    public Button botonOperacion3;
    public Button botonOperacion4;
    public Button botonOperacion5;

    [Header("************DECLARAR LOS BOTONES DE RESULTADOS**************")]
    public Button botonResultado1;
    public Button botonResultado2;
    public Button botonResultado3;
    public Button botonResultado4;
    public Button botonResultado5;
    public Button botonSiguiente;

    [Header("************DECLARAR LOS TEXTS**************")]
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


    [Header("************DECLAR LAS VARIABLES**************")]
    public int multiplicando;
    public int multiplicador;
    /// <summary>
    /// Number of correctly matched pairs already hidden. It is incremented only in
    /// validarSiSeAcitivaBotonSiguiente, and reaching 5 ends the round.
    /// </summary>
    public int cantidadDerespuestasSeleccionadas;
    /// <summary>
    /// Expected product for operation button 1, set in asignarOperacionAlBoton. It is compared as
    /// text against the label of the clicked result button.
    /// </summary>
    public int respuestaoperacionBoton1;
    public int respuestaoperacionBoton2;
    public int respuestaoperacionBoton3;
    public int respuestaoperacionBoton4;
    public int respuestaoperacionBoton5;
    /// <summary>
    /// First holds the five drawn multipliers, then their shuffled order, and finally, after
    /// asignarResultadoAlBoton, the products shown on the result buttons, with index i belonging to
    /// result button i+1.
    /// </summary>
    public int[] opcionesDeresultado;
    public int aciertos = 0;
    public int errores = 0;
    public int puntaje;
    /// <summary>
    /// Sent as operacionesTotales in the statistics form. The end-of-round check in
    /// validarSiSeAcitivaBotonSiguiente uses the literal 5, not this field.
    /// </summary>
    public int cantidadDeOperacionesDelNivel = 5;
    /// <summary>
    /// Coin balance. It is loaded from and saved to the PlayerPrefs key "monedas", gains 100 per
    /// hit and loses up to 20 per error.
    /// </summary>
    public int monedasRecolectadas;
    /// <summary>
    /// Holds one of "botonOperacoion1" to "botonOperacoion5". The spelling must match the case
    /// labels in validarSobreQueOperacionSeDioClick, DesvanecerObjeto and esperarUnTiempo exactly,
    /// or nothing is scored or moved.
    /// </summary>
    public string botonDeLaOperacionSeleccionado;
    public string botonDeLaRespuestaSeleccionado;
    /// <summary>
    /// Scene name passed to SceneManager.LoadScene by seleccionarNuevoNivel.
    /// </summary>
    public string nivelACargar;
    public string codigoDelJuego;
    /// <summary>
    /// Seconds since Start, accumulated frame by frame in Update.
    /// </summary>
    public float tiempoDelNivel;
    /// <summary>
    /// Whole seconds derived from tiempoDelNivel; this is the value posted as "tiempo".
    /// </summary>
    private int segundosTranscurridos; 
    public float duracionDesvanecimiento = 2f; // Duración del desvanecimiento en segundos
    public float alturaAscensoTextoMotivacion = 2f; // Cuánto asciende el texto durante el desvanecimiento
    public GameObject iconoAcierto;
    public GameObject iconoError;
    /// <summary>
    /// Anchor for the feedback icons. Its y position is the base height, while x is overwritten
    /// with a fixed column position in DesvanecerObjeto.
    /// </summary>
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
    /// <summary>
    /// Filled by validarTipoDePlataforma in Start and sent with the statistics.
    /// </summary>
    private string tipoDePlataforma;



    // ──────────────────────────────────────────────────────────
    //                       INICIO
    // ──────────────────────────────────────────────────────────
    void Start()
    {
        validarTipoDePlataforma();
        // Placeholder values only; definirValorDelMultiplicador replaces this array with the drawn
        // multipliers before anything reads it.
        opcionesDeresultado = new int[5] { 1, 2, 3, 4, 5 };
        // PlayerPrefs.GetInt returns 0 when the key is missing. In that case every product is 0,
        // every result label reads "0", and any result matches any operation.
        multiplicando = PlayerPrefs.GetInt("titulo_resumen");
        textoTitulo.text = "Repasemos la Tabla del " + multiplicando.ToString();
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
        GObotonSiguiente.SetActive(false);
        // Result buttons stay locked until an operation is clicked, so a result can't be scored
        // without a selected operation.
        inactivarBotonDeResultados();
        cantidadDerespuestasSeleccionadas = 0;
        tiempoDelNivel = 0f;
        segundosTranscurridos = 0;


        // Without a saved key, the coin count keeps its serialized value.
        if (PlayerPrefs.HasKey("monedas"))
        {
            monedasRecolectadas = PlayerPrefs.GetInt("monedas");
        }
        // Order matters here: multipliers must be drawn, which also fills the operation buttons,
        // before they are shuffled, and shuffled before being multiplied into result labels.
        definirValorDelMultiplicador();
        asignarOpcionesDeRespuesta();
        asignarResultadoAlBoton();
        audioControlador.instance.iniciarMusicaDeFondoMiniJuegos();
    }

    // ──────────────────────────────────────────────────────────
    //                       UPDATE
    // ──────────────────────────────────────────────────────────
    void Update()
    {
        // Example: after frames totalling 12.7 seconds, segundosTranscurridos becomes 12.
        tiempoDelNivel += Time.deltaTime;
        segundosTranscurridos = Mathf.FloorToInt(tiempoDelNivel);

        // Escape closes the application from this scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    // ──────────────────────────────────────────────────────────
    //     DEFINIR EL VALOR DEL MULTIPLICADOR ALEATORIO
    // ──────────────────────────────────────────────────────────
    public void definirValorDelMultiplicador()
    {
        // Starts as 1 to 5, and each slot is overwritten in turn. A new draw must differ from
        // every current entry, including placeholders not yet replaced, so the first multiplier
        // always comes from 0 and 6 to 10.
        int[] listaDenumero = new int[5] { 1, 2, 3, 4, 5 };
        for (int i = 0; i < 5; i++)
        {
            // The integer overload of Random.Range excludes the upper bound, so multipliers range
            // from 0 to 10.
            multiplicador = UnityEngine.Random.Range(0, 11);
            bool contiene = listaDenumero.Contains(multiplicador);

            if (contiene == true)
            {
                // Redraws until the value is absent from the array. With 11 possible values and 5
                // slots, a free value always exists.
                while (contiene == true)
                {
                    multiplicador = UnityEngine.Random.Range(0, 11);
                    contiene = listaDenumero.Contains(multiplicador);
                }
                listaDenumero[i] = multiplicador;
            }
            else
            {
                listaDenumero[i] = multiplicador;
            }

            // Must run while multiplicador still holds this iteration's value, because
            // asignarOperacionAlBoton reads the field rather than a parameter.
            asignarOperacionAlBoton(i);
            Debug.Log("valor asignado  " + listaDenumero[i]);
        }
        // Hands the distinct multipliers to the result side, so each result label will correspond
        // to exactly one operation button.
        opcionesDeresultado = listaDenumero;
    }

    // ──────────────────────────────────────────────────────────
    //       ASIGNAR OPERACION DENTRO DEL BOTON
    // ──────────────────────────────────────────────────────────
    public void asignarOperacionAlBoton(int numeroDeBoton)
    {
        // Index 0 to 4 maps to operation buttons 1 to 5. Any other index changes nothing.
        switch (numeroDeBoton)
        {
            case 0:
                // Example: table 7 with multiplier 8 shows "7 X 8" and stores 56 as the expected
                // answer.
                textoBotonOperacion1.text = multiplicando.ToString() + " X " + multiplicador.ToString();
                respuestaoperacionBoton1 = multiplicando * multiplicador;
                break;
            case 1:
                textoBotonOperacion2.text = multiplicando.ToString() + " X " + multiplicador.ToString();
                respuestaoperacionBoton2 = multiplicando * multiplicador;
                break;
            case 2:
                textoBotonOperacion3.text = multiplicando.ToString() + " X " + multiplicador.ToString();
                respuestaoperacionBoton3 = multiplicando * multiplicador;
                break;
            case 3:
                textoBotonOperacion4.text = multiplicando.ToString() + " X " + multiplicador.ToString();
                respuestaoperacionBoton4 = multiplicando * multiplicador;
                break;
            case 4:
                textoBotonOperacion5.text = multiplicando.ToString() + " X " + multiplicador.ToString();
                respuestaoperacionBoton5 = multiplicando * multiplicador;
                break;
            default:
                break;
        }
    }

    // ──────────────────────────────────────────────────────────
    //             MEZCLAR OPCIONES DE RESPUESTA
    // ──────────────────────────────────────────────────────────
    public void asignarOpcionesDeRespuesta()
    {
        // Fisher–Yates shuffle in place: each step swaps position i with a random position from 0
        // to i, inclusive.
        System.Random random = new System.Random();
        for (int i = opcionesDeresultado.Length - 1; i > 0; i--)
        {
            // Next's upper bound is exclusive, so i + 1 lets an element stay in place. Example: on
            // the first pass i is 4, so j is drawn from 0 to 4.
            int j = random.Next(0, i + 1);
            int temp = opcionesDeresultado[i];
            opcionesDeresultado[i] = opcionesDeresultado[j];
            opcionesDeresultado[j] = temp;
        }
    }

    /// <summary>
    /// Multiplies the stored values in place, so each call scales them again. Start calls it once,
    /// right after the shuffle. Example: shuffled multipliers {6,0,9,2,10} with table 3 give labels
    /// 18, 0, 27, 6, 30.
    /// </summary>
    public void asignarResultadoAlBoton()
    {
        // Recorrer cada opción de resultado y asignarla a su botón correspondiente
        for (int i = 0; i < opcionesDeresultado.Length; i++)
        {
            // Multiplicar el valor aleatorio por el multiplicando antes de asignarlo
            opcionesDeresultado[i] = opcionesDeresultado[i] * multiplicando;

            // Asignar el valor del resultado al texto del botón correspondiente
            switch (i)
            {
                case 0:
                    textoBotonResultado1.text = opcionesDeresultado[0].ToString();
                    break;
                case 1:
                    textoBotonResultado2.text = opcionesDeresultado[1].ToString();
                    break;
                case 2:
                    textoBotonResultado3.text = opcionesDeresultado[2].ToString();
                    break;
                case 3:
                    textoBotonResultado4.text = opcionesDeresultado[3].ToString();
                    break;
                case 4:
                    textoBotonResultado5.text = opcionesDeresultado[4].ToString();
                    break;
            }
            
        }
    }
    // ──────────────────────────────────────────────────────────
    //       METODOS DEL PANEL DEL TABLERO DE OPERACIONES
    // ──────────────────────────────────────────────────────────
    public void clickBotonOperacion1()
    {
        // Only records which operation is active and unlocks the results. Clicking another
        // operation first simply replaces the selection.
        botonDeLaOperacionSeleccionado = "botonOperacoion1";
        activarBotonDeResultados();
    }
    public void clickBotonOperacion2()
    {
        botonDeLaOperacionSeleccionado = "botonOperacoion2";
        activarBotonDeResultados();
    }
    public void clickBotonOperacion3()
    {
        botonDeLaOperacionSeleccionado = "botonOperacoion3";
        activarBotonDeResultados();
    }
    public void clickBotonOperacion4()
    {
        botonDeLaOperacionSeleccionado = "botonOperacoion4";
        activarBotonDeResultados();
    }
    public void clickBotonOperacion5()
    {
        botonDeLaOperacionSeleccionado = "botonOperacoion5";
        activarBotonDeResultados();
    }

    // ──────────────────────────────────────────────────────────
    //       METODOS DEL PANEL DEL TABLERO DE RESULTADOS
    // ──────────────────────────────────────────────────────────
    public void clickBotonRespuesta1()
    {
        // Passes the label text rather than a number, because the check compares strings.
        botonDeLaRespuestaSeleccionado = "botonRespuesta1";
        validarSobreQueOperacionSeDioClick(textoBotonResultado1.text);
        // Locks results again after each attempt, whether it was right or wrong, so a new
        // operation must be clicked before the next answer.
        inactivarBotonDeResultados();
    }
    public void clickBotonRespuesta2()
    {
        botonDeLaRespuestaSeleccionado = "botonRespuesta2";
        validarSobreQueOperacionSeDioClick(textoBotonResultado2.text);
        inactivarBotonDeResultados();
    }
    public void clickBotonRespuesta3()
    {
        botonDeLaRespuestaSeleccionado = "botonRespuesta3";
        validarSobreQueOperacionSeDioClick(textoBotonResultado3.text);
        inactivarBotonDeResultados();
    }
    public void clickBotonRespuesta4()
    {
        botonDeLaRespuestaSeleccionado = "botonRespuesta4";
        validarSobreQueOperacionSeDioClick(textoBotonResultado4.text);
        inactivarBotonDeResultados();
    }
    public void clickBotonRespuesta5()
    {
        botonDeLaRespuestaSeleccionado = "botonRespuesta5";
        validarSobreQueOperacionSeDioClick(textoBotonResultado5.text);
        inactivarBotonDeResultados();
    }

    // ──────────────────────────────────────────────────────────
    //       INACTIVAR LOS BOTONES DEL PANEL DE RESULTADOS
    // ──────────────────────────────────────────────────────────
    public void inactivarBotonDeResultados()
    {
        botonResultado1.interactable = false;
        botonResultado2.interactable = false;
        botonResultado3.interactable = false;
        botonResultado4.interactable = false;
        botonResultado5.interactable = false;
    }

    // ──────────────────────────────────────────────────────────
    //       ACTIVAR LOS BOTONES DEL PANEL DE RESULTADOS
    // ──────────────────────────────────────────────────────────
    public void activarBotonDeResultados()
    {
        botonResultado1.interactable = true;
        botonResultado2.interactable = true;
        botonResultado3.interactable = true;
        botonResultado4.interactable = true;
        botonResultado5.interactable = true;

    }

    // ──────────────────────────────────────────────────────────
    //       VALIDAR SI LA OPERACION FUE ACERTADA
    // ──────────────────────────────────────────────────────────

    public void validarSobreQueOperacionSeDioClick(string ValorResultadoSeleccionado)
    {
        // A selection matching no case leaves hits, errors and coins unchanged.
        switch (botonDeLaOperacionSeleccionado)
        {
            case "botonOperacoion1":
                // Example: operation "7 X 8" stores 56, so only a result label reading "56" counts
                // as a hit.
                if (respuestaoperacionBoton1.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 1");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    // Only a hit schedules hiding the pair and counting it toward the five needed
                    // to finish.
                    StartCoroutine(esperarUnTiempo());
                }
                else
                {
                    // A miss leaves both buttons visible, so the same operation can be tried
                    // again.
                    Debug.Log("FALLA Booton 1");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                break;
            case "botonOperacoion2":
                if (respuestaoperacionBoton2.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 2");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    StartCoroutine(esperarUnTiempo());
                }
                else
                {
                    Debug.Log("FALLA Booton 2");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                break;
            case "botonOperacoion3":
                if (respuestaoperacionBoton3.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 3");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    StartCoroutine(esperarUnTiempo());
                }
                else
                {
                    Debug.Log("FALLA Booton 3");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                break;
            case "botonOperacoion4":
                if (respuestaoperacionBoton4.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 4");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    StartCoroutine(esperarUnTiempo());
                }
                else
                {
                    Debug.Log("FALLA Booton 4");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                break;
            case "botonOperacoion5":
                if (respuestaoperacionBoton5.ToString() == ValorResultadoSeleccionado)
                {
                    Debug.Log("ACIERTA Booton 5");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    StartCoroutine(esperarUnTiempo());
                }
                else
                {
                    Debug.Log("FALLA Booton 5");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                }
                break;
        }
    }
    public void mostrarIconoDeAcierto()
    {

        // The icon is activated here and deactivated by DesvanecerObjeto when the fade finishes.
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
    /// Fades the object's material alpha from 1 to 0 over duracionDesvanecimiento while raising it
    /// above the selected operation's column, and deactivates it at the end. It needs a Renderer
    /// with a material; otherwise it only logs an error and leaves the object active.
    /// </summary>
    IEnumerator DesvanecerObjeto(GameObject objeto)
    {
        Renderer objetoRenderer = objeto.GetComponent<Renderer>();
        string nombreDelObjeto = objeto.name;

        if (objetoRenderer != null && objetoRenderer.material != null)
        {
            Material materiaObjeto = objetoRenderer.material;
            float tiempoInicio = Time.time;

            while (Time.time - tiempoInicio < duracionDesvanecimiento)
            {
                // Reduce la transparencia y eleva el objeto
                float alphaActual = Mathf.Lerp(1, 0, (Time.time - tiempoInicio) / duracionDesvanecimiento);
                // The color is copied, changed and assigned back, because only assigning the
                // material color updates it.
                Color colorActual = materiaObjeto.color;
                colorActual.a = alphaActual;
                materiaObjeto.color = colorActual;
                // Example: with duration 2 and ascent 2, at 1 second alpha is 0.5 and the object
                // is 1 unit above its base height.
                float alturaAdicional = ((Time.time - tiempoInicio) / duracionDesvanecimiento) * alturaAscensoTextoMotivacion;

                // Objects with these two names start 4 units above the anchor; all others start 2
                // units above.
                if (nombreDelObjeto == "iconoAcierto2"|| nombreDelObjeto == "iconoError2")
                {
                    Vector3 posicionActual = posicionIconoAciertoFallo.transform.position;
                    posicionActual += Vector3.up * 4; // Desplazamiento vertical
                    posicionActual += Vector3.up * alturaAdicional; // Añadir altura adicional
                    switch (botonDeLaOperacionSeleccionado)
                    {
                        case "botonOperacoion1":
                            // Fixed x positions place the icon over operation columns 1 to 5. An
                            // unmatched selection keeps the anchor's x.
                            posicionActual.x = -6.7f;
                            break;
                        case "botonOperacoion2":
                            posicionActual.x = -3.3f;
                            break;
                        case "botonOperacoion3":
                            posicionActual.x = -0.2f;
                            break;
                        case "botonOperacoion4":
                            posicionActual.x = 3.2f;
                            break;
                        case "botonOperacoion5":
                            posicionActual.x = 6.4f;
                            break;
                    }
                        objeto.transform.position = posicionActual;
                }
                else
                {
                    Vector3 posicionActual = posicionIconoAciertoFallo.transform.position;
                    posicionActual += Vector3.up * 2; // Desplazamiento vertical
                    posicionActual += Vector3.up * alturaAdicional; // Añadir altura adicional
                    switch (botonDeLaOperacionSeleccionado)
                    {
                        case "botonOperacoion1":
                            posicionActual.x = -6.7f;
                            break;
                        case "botonOperacoion2":
                            posicionActual.x = -3.3f;
                            break;
                        case "botonOperacoion3":
                            posicionActual.x = -0.2f;
                            break;
                        case "botonOperacoion4":
                            posicionActual.x = 3.2f;
                            break;
                        case "botonOperacoion5":
                            posicionActual.x = 6.4f;
                            break;
                    }
                    objeto.transform.position = posicionActual;
                }

                // The loop runs once per frame until the duration has elapsed.
                yield return null; // Esperar al próximo fotograma
            }

            // Desactivar el objeto al final del desvanecimiento
            objeto.SetActive(false);
        }
        else
        {
            Debug.LogError("Renderer o material no encontrados en el objeto.");
        }
    }

    /// <summary>
    /// Locks the chosen operation at once, then hides both buttons of the pair after half a second
    /// and counts the pair.
    /// </summary>
    public IEnumerator esperarUnTiempo()
    {
        // The selection is copied now, so a new click during the wait doesn't change which buttons
        // get hidden.
        string operacionSeleccionada = botonDeLaOperacionSeleccionado;
        string respuestaSeleccionada = botonDeLaRespuestaSeleccionado;
        switch (operacionSeleccionada)
        {
            case "botonOperacoion1":
                // Locking immediately stops the same operation from being picked again during the
                // wait.
                botonOperacion1.interactable = false;
                break;
            case "botonOperacoion2":
                botonOperacion2.interactable = false;
                break;
            case "botonOperacoion3":
                botonOperacion3.interactable = false;
                break;
            case "botonOperacoion4":
                botonOperacion4.interactable = false;
                break;
            case "botonOperacoion5":
                botonOperacion5.interactable = false;
                break;
        }
        // Esperar medio segundo
        yield return new WaitForSeconds(0.5f);
        // Deactivation removes the pair from the board, so every operation and result can be
        // matched only once.
        switch (operacionSeleccionada)
        {
            case "botonOperacoion1":
                GObotonOperacion1.SetActive(false);
                break;
            case "botonOperacoion2":
                GObotonOperacion2.SetActive(false);
                break;
            case "botonOperacoion3":
                GObotonOperacion3.SetActive(false);
                break;
            case "botonOperacoion4":
                GObotonOperacion4.SetActive(false);
                break;
            case "botonOperacoion5":
                GObotonOperacion5.SetActive(false);
                break;
        }
        switch (respuestaSeleccionada)
        {
            case "botonRespuesta1":
                GObotonResultado1.SetActive(false);
                break;
            case "botonRespuesta2":
                GObotonResultado2.SetActive(false);
                break;
            case "botonRespuesta3":
                GObotonResultado3.SetActive(false);
                break;
            case "botonRespuesta4":
                GObotonResultado4.SetActive(false);
                break;
            case "botonRespuesta5":
                GObotonResultado5.SetActive(false);
                break;
        }

        // Counting happens only after the hiding, so the results screen appears once the fifth
        // pair has disappeared.
        validarSiSeAcitivaBotonSiguiente();
    }

    /// <summary>
    /// Adds one completed pair and, from the fifth onward, swaps the instructions for hit and error
    /// totals, posts statistics and shows the next button.
    /// </summary>
    public void validarSiSeAcitivaBotonSiguiente()
    {
        cantidadDerespuestasSeleccionadas++;
        if (cantidadDerespuestasSeleccionadas >= 5 && cantidadDerespuestasSeleccionadas >= 5)
        {
            GOtextoIndicaciones.SetActive(false);
            imagenAciertos.SetActive(true);
            imagenErrores.SetActive(true);
            GOtextoAciertos.SetActive(true);
            GOtextoErrores.SetActive(true);
            textoAciertos.text = aciertos.ToString();
            textoErrores.text = errores.ToString();
            enviarEstadisticasAlServidor();
            GObotonSiguiente.SetActive(true);
            Debug.Log("TODOS");
        }
    }

    /// <summary>
    /// Stops the mini game music, saves coins, then loads the configured scene.
    /// </summary>
    public void seleccionarNuevoNivel()
    {
        audioControlador.instance.detenerMusicaDeFondoMiniJuegos();
        StartCoroutine(esperarUnTiempo());
        // Saved before loading, so the next scene can read the updated balance from PlayerPrefs.
        PlayerPrefs.SetInt("monedas", monedasRecolectadas);
        SceneManager.LoadScene(nivelACargar);
    }
    /// <summary>
    /// A hit is worth 100 coins.
    /// </summary>
    private void aumentarPuntos()
    {
        monedasRecolectadas += 100;
    }
    private void restarPuntos()
    {
        // Coins never go below zero. Example: 50 becomes 30, and 15 becomes 0.
        if (monedasRecolectadas >= 20)
        {
            monedasRecolectadas -= 20;
        }
        else
        {
            monedasRecolectadas = 0;
        }
    }
    /// <summary>
    /// Builds a form with this round's results and posts it asynchronously; nothing here waits for
    /// or uses the answer.
    /// </summary>
    public void enviarEstadisticasAlServidor()
    {
        // Uses the stored user, or a fixed placeholder identity when none is saved.
        string email = "";
        if (PlayerPrefs.HasKey("usuario"))
        {
            email = PlayerPrefs.GetString("usuario");
        }

        if (email == "" || email == null)
        {
            email = "sin-registrar@juegos.example";
        }

        if (email != "")
        {
            // Refreshes codigoDelJuego from PlayerPrefs just before it is added to the form.
            validarCodigoDeJuego();

            // Obtener la fecha y hora actuales
            System.DateTime fechaHoraActual = System.DateTime.Now;

            // Formatear la fecha y hora al formato "YYYY-MM-DD HH:MM:SS"
            string fechaFormateada = fechaHoraActual.ToString("yyyy-MM-dd HH:mm:ss");

            // Sent as the value of "nivelRealidadAumentada".
            string nivelRA = "no";


            // Crear un formulario con los datos que deseas enviar
            WWWForm form = new WWWForm();
            // Field names are the keys the receiving script reads, so renaming one changes what
            // the server gets.
            form.AddField("correo", email);
            form.AddField("aciertos", aciertos);
            form.AddField("fallas", errores);
            form.AddField("operacionesTotales", cantidadDeOperacionesDelNivel);
            // Whole seconds from the start of the scene until this call.
            form.AddField("tiempo", segundosTranscurridos);
            // Posted as "puntaje"; it is the coin balance, which may include coins loaded from
            // earlier play.
            form.AddField("puntaje", monedasRecolectadas);
            form.AddField("tabla", multiplicando);
            form.AddField("modo_juego", "off");
            form.AddField("fecha", fechaFormateada);
            form.AddField("codigoDelJuego", codigoDelJuego);
            form.AddField("nivelRealidadAumentada", nivelRA); // Añadir el campo "nivelRealidadAumentada"
            form.AddField("nombreNivelJugado", "Mini Juego Parejas");
            form.AddField("tipoDePlataforma", tipoDePlataforma);


            // Enviar la solicitud POST al servidor
            StartCoroutine(EnviarSolicitudPOST("https://juegos.example/scripts/sam/set-estadisticas-nivel.php", form));
        }
    }

    /// <summary>
    /// Falls back to "N/A" when no activation code is stored.
    /// </summary>
    public void validarCodigoDeJuego()
    {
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
    /// Sends the form as a POST and only logs the outcome; failures are not retried.
    /// </summary>
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        // The using block disposes the request after the response is handled.
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();

            // Any result other than Success, such as a connection or HTTP error, goes to the error
            // log.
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
    /// Always reports "windows" as the platform sent with the statistics.
    /// </summary>
    public void validarTipoDePlataforma()
    {
        tipoDePlataforma = "windows";
    }
}
