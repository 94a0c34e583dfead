/*
 * Runs a true-or-false multiplication drill. Start picks five distinct multipliers from 0 to 10
 * and keeps a shuffled copy of them. Each step then shows the chosen table times one multiplier,
 * paired with the product of the shuffled value, and the player judges whether the equation holds.
 * Both answer handlers score the choice, start a fading icon, move on to the next equation and
 * hide one progress bar, all through shared counters and the two current products. After the fifth
 * answer the summary is shown and the level statistics are posted as a form. The next button then
 * stores the coins in PlayerPrefs and loads the configured scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using System.Text;
using UnityEngine.Networking;


public class miniJverdaderoFalso : MonoBehaviour
{
    public Button botonVerdadero;

    public Button botonFalso;

    public TextMeshProUGUI textoTitulo;

    public TextMeshProUGUI textoOperacionAvalidar;

    /// <summary>
    /// Read once in Start from PlayerPrefs and used as the fixed left factor of every equation in
    /// the round.
    /// </summary>
    public int multiplicando;

    public int cantidadDeOperacionesDelNivel = 5;

    public int multiplicador;

    /// <summary>
    /// Counts equations already put on screen, so it also indexes the next one; right after an
    /// equation is displayed it is one ahead of that equation's slot.
    /// </summary>
    public int cantidadDeOperacionesMostradas;

    /// <summary>
    /// The real product of the displayed equation, compared against
    /// respuestaAsignadaAleatoriaEnArray to decide whether the statement is true.
    /// </summary>
    public int respuestaOperacion;

    public int[] valoresDelMultiplicador;

    /// <summary>
    /// Holds the same five values as valoresDelMultiplicador but shuffled, so a slot whose shuffled
    /// value matches yields a true statement.
    /// </summary>
    public int[] opcionesDeresultado;

    public int aciertos;

    public int errores;

    public int puntaje;

    /// <summary>
    /// Starts from the PlayerPrefs value when present, so coins accumulate across attempts; it is
    /// also what gets posted as the score.
    /// </summary>
    public int monedasRecolectadas;

    public GameObject GOtextoIndicaciones;

    public GameObject imagenAciertos;

    public GameObject imagenErrores;

    public GameObject GOtextoAciertos;

    public GameObject GOtextoErrores;

    public TextMeshProUGUI textoAciertos;

    public TextMeshProUGUI textoErrores;

    /// <summary>
    /// The product actually shown on screen, built from the shuffled array rather than the real
    /// multiplier.
    /// </summary>
    public int respuestaAsignadaAleatoriaEnArray;

    /// <summary>
    /// Whole seconds since Start, floored each frame in Update and posted as the level time.
    /// </summary>
    private int segundosTranscurridos;

    /// <summary>
    /// Index of the next progress bar to hide; each handler uses it and then advances it, so the
    /// bar array needs at least five entries.
    /// </summary>
    public int barrasCantidadDeOperaciones;

    /// <summary>
    /// Written by the answer handlers and read by DesvanecerObjeto to pick the icon's horizontal
    /// position.
    /// </summary>
    public string botonDeLaRespuestaSeleccionado;

    public string nivelACargar;
    
    public string codigoDelJuego;

    public float tiempoDelNivel;

    public GameObject iconoAcierto;

    public GameObject iconoError;

    public float duracionDesvanecimiento = 2f;

    public GameObject posicionIconoAciertoFallo;

    public float alturaAscensoTextoMotivacion = 2f;

    public GameObject GOtextoOperacionAvalidar;

    public GameObject GObotonVerdadero;

    public GameObject GObotonFalso;

    public GameObject GObotonSiguiente;

    public GameObject[] barrasEstadoCantidadDeOperaciones;

    private string tipoDePlataforma;


    /// <summary>
    /// The call order matters: both arrays must exist before definirValorDelMultiplicador fills
    /// them, and they must be filled and shuffled before asignarOperacionAEtiqueta reads them for
    /// the first equation.
    /// </summary>
    void Start()
    {
        validarTipoDePlataforma();

        // Inicializar los array de multiplicador y del resultado de la operación 
        valoresDelMultiplicador = new int[]{1,2,3,4,5};
        opcionesDeresultado = new int[]{1,2,3,4,5};

        // Apagar o aprender caracteristicas iniciales
        GOtextoIndicaciones.SetActive(true);
        GOtextoOperacionAvalidar.SetActive(true);
        GObotonVerdadero.SetActive(true);
        GObotonFalso.SetActive(true);
        GObotonSiguiente.SetActive(false);


        //Obtener valor del multiplicando selecionado en el manjámetro
        multiplicando = PlayerPrefs.GetInt("titulo_resumen");
        // GetInt returns 0 when the key is missing; then every product is 0 and every statement
        // shown is true.
        textoTitulo.text = "Repasemos la Tabla del "+ multiplicando.ToString();



        // Inicializar etiquetas, imagenes y contador de operaciones
        imagenAciertos.SetActive(false);
        imagenErrores.SetActive(false);
        GOtextoAciertos.SetActive(false);
        GOtextoErrores.SetActive(false);
        GObotonSiguiente.SetActive(false);
        cantidadDeOperacionesMostradas = 0;
        barrasCantidadDeOperaciones = 0;




        tiempoDelNivel = 0;
        segundosTranscurridos = 0;

        // Obtener las monedas que haya o que haya sacado en otro intento
        if(PlayerPrefs.HasKey("monedas"))
        {
            // Without a stored value the coin count keeps its default of 0.
            monedasRecolectadas = PlayerPrefs.GetInt("monedas");
            
        }


        // Funciones que se ejecutan al inicio
        definirValorDelMultiplicador();
        randomPosicionRespuestasEnArray();
        asignarOperacionAEtiqueta();

        //Iniciar musica de fondo
        audioControlador.instance.iniciarMusicaDeFondoMiniJuegos();
    }


    // Update is called once per frame
    void Update()
    {
        

        // Accumulates frame time from the first frame, so the posted time covers the whole level
        // including the summary view.
        tiempoDelNivel += Time.deltaTime;
        segundosTranscurridos = Mathf.FloorToInt(tiempoDelNivel);  
        
        // Si se presiona la tecla "Esc", sale el juego completamente.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    /// <summary>
    /// Keeps the invariant that every picked value is absent from valoresDelMultiplicador at the
    /// moment it is written, so the five slots end up as distinct numbers from 0 to 10.
    /// </summary>
    public void definirValorDelMultiplicador() 
    {
        // Ciclo repetitivo
        for(int i = 0; i < 5; i++)
        {
            // Generar un número aleatorio entre 0 y 10 (inclusivo)
            multiplicador = UnityEngine.Random.Range(0, 11);

            // Verificar si el valor ya está en el array
            if(valoresDelMultiplicador.Contains(multiplicador) == true)
            {
                // Si el valor ya está en el array, dar otro valor aleatorio
                while(valoresDelMultiplicador.Contains(multiplicador) == true)
                {
                    // Redraws until the value is not already present; with eleven candidates and
                    // only five slots a free value always exists.
                    multiplicador = UnityEngine.Random.Range(0, 11);
                } 
                valoresDelMultiplicador[i] =  multiplicador;
                // Writing the same value into both arrays makes opcionesDeresultado a copy that
                // the shuffle can later reorder.
                opcionesDeresultado[i] =  multiplicador;

            }
            else
            {
                valoresDelMultiplicador[i] =  multiplicador;
                opcionesDeresultado[i] =  multiplicador;
            }
            
            Debug.Log("valor asignado  " + valoresDelMultiplicador[i]);
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle: it walks from the last slot down and swaps each slot with a random
    /// slot at or below it, so some slots may keep their own value.
    /// </summary>
    public void randomPosicionRespuestasEnArray() 
    {
        System.Random random = new System.Random();

        // Desordenar AleatorioconRepeticiones
        for (int i = opcionesDeresultado.Length - 1; i > 0; i--)
        {
            // The upper bound of Next is exclusive, so j ranges over 0..i and a slot may swap with
            // itself.
            int j = random.Next(0, i + 1);
            int temp = opcionesDeresultado[i];
            opcionesDeresultado[i] = opcionesDeresultado[j];
            opcionesDeresultado[j] = temp;
        }


        // Imprimir posiciones del arreglo de las opciones del resultado
        for (int i = 0; i < opcionesDeresultado.Length; i++)
        {
            Debug.Log("respuesta random  pos " + i + ": " + opcionesDeresultado[i]);
        }
    }

    public void asignarOperacionAEtiqueta() 
    {

        // The round length is the literal 5 here; cantidadDeOperacionesDelNivel is only reported
        // to the server.
        if (cantidadDeOperacionesMostradas < 5)
        {
            // Asignar respuesta a la etiqueta y calcular la respuesta de la operación elegida
            respuestaAsignadaAleatoriaEnArray = multiplicando * opcionesDeresultado[cantidadDeOperacionesMostradas];
            // Example: multiplicando 7, real multiplier 3, shuffled value 8 shows "7 X 3 = 56"
            // while the real product is 21, so Falso is the right answer.
            textoOperacionAvalidar.text = multiplicando.ToString() + " X " + valoresDelMultiplicador[cantidadDeOperacionesMostradas] + " = " + respuestaAsignadaAleatoriaEnArray.ToString() ;
            respuestaOperacion = multiplicando * valoresDelMultiplicador[cantidadDeOperacionesMostradas];

            // Advancing after display means the fifth answer reaches the else branch and ends the
            // round.
            cantidadDeOperacionesMostradas++;
            
        }
        else
        {
            //Apagar cosas
            GOtextoIndicaciones.SetActive(false);
            // Hiding both answer buttons here stops any sixth answer, which keeps the bar index
            // inside the five expected bars.
            GOtextoOperacionAvalidar.SetActive(false);
            GObotonVerdadero.SetActive(false);
            GObotonFalso.SetActive(false);

            // Prender cosas
            imagenAciertos.SetActive(true);
            imagenErrores.SetActive(true);
            GOtextoAciertos.SetActive(true);
            GOtextoErrores.SetActive(true);
            // Aciertos plus errores equals five at this point, one per answered equation.
            textoAciertos.text = aciertos.ToString();
            textoErrores.text = errores.ToString();

            //solicitud de POST estadísticas del nivel
            enviarEstadisticasAlServidor();

            // Prender boton siguiente
            GObotonSiguiente.SetActive(true);

        }

    }


    /// <summary>
    /// Called by the Verdadero button; it hides the current bar, scores the answer, then shows the
    /// next equation or the summary before it advances the bar index.
    /// </summary>
    public void validarRespuestaElegidaComoVerdadera()
    {
        

            
            botonDeLaRespuestaSeleccionado = "botonVerdadero";
            barrasEstadoCantidadDeOperaciones[barrasCantidadDeOperaciones].SetActive(false);
            // The statement is true when the shown and real products match, that is when the
            // shuffled slot kept its value or the multiplicand is 0.
            if (respuestaOperacion ==  respuestaAsignadaAleatoriaEnArray)
                {

                    Debug.Log("verdadera correcto");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                    
                }
                else
                {
                    Debug.Log("verdadera fallaste");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                    
                }
            
            asignarOperacionAEtiqueta();
            barrasCantidadDeOperaciones++;
        
    }


    /// <summary>
    /// Mirror of the Verdadero handler; here a mismatch between shown and real products counts as a
    /// hit.
    /// </summary>
    public void validarRespuestaElegidaComoFalsa()
    {
        
            botonDeLaRespuestaSeleccionado = "botonFalso";
            barrasEstadoCantidadDeOperaciones[barrasCantidadDeOperaciones].SetActive(false);
            if (respuestaOperacion != respuestaAsignadaAleatoriaEnArray)
                {
                    Debug.Log("falsa correcto");
                    aciertos++;
                    aumentarPuntos();
                    mostrarIconoDeAcierto();
                   
                }
                else
                {
                    Debug.Log("falsa fallaste");
                    errores++;
                    restarPuntos();
                    mostrarIconoDeError();
                    
                }
            asignarOperacionAEtiqueta();

            barrasCantidadDeOperaciones++;
        
    }

    /// <summary>
    /// Each hit adds 100 coins with no upper limit.
    /// </summary>
    private void aumentarPuntos()
    {
        monedasRecolectadas += 100;
    }
    /// <summary>
    /// Each miss takes 20 coins but never goes below zero; for example 10 coins become 0, not -10.
    /// </summary>
    private void restarPuntos()
    {
        if(monedasRecolectadas >= 20)
        {
            monedasRecolectadas -= 20;
        }
        else
        {
            monedasRecolectadas = 0;
        }
    }


    /// <summary>
    /// Shows the hit icon with sound effect 14 and starts its fade; the fade coroutine deactivates
    /// the icon when it finishes.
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
    /// Fades the object's material alpha from 1 to 0 over duracionDesvanecimiento and then
    /// deactivates it; an object without a Renderer or material only logs an error and stays
    /// active.
    /// </summary>
    private IEnumerator DesvanecerObjeto(GameObject objeto)
    {
        Renderer rend = objeto.GetComponent<Renderer>();
        string nombreDelObjeto = objeto.name;

        if (rend != null && rend.material != null)
        {
            Material mat = rend.material;
            float startTime = Time.time;

            while (Time.time - startTime < duracionDesvanecimiento)
            {
                // Example: with a duration of 2 seconds, one second in gives alpha 0.5 and, with
                // the default rise of 2, a height of 1 unit.
                float t = Mathf.Lerp(1, 0, (Time.time - startTime) / duracionDesvanecimiento);
                Color color = mat.color;
                color.a = t;
                mat.color = color;

                // Calcular la altura del ascenso en el tiempo actual
                float altura = ((Time.time - startTime) / duracionDesvanecimiento) * alturaAscensoTextoMotivacion;
                // Only objects with these two names are moved; others just fade in place.
                if(nombreDelObjeto == "iconoAcierto2" || nombreDelObjeto == "iconoError2" )
                {
                   // Definir la nueva posición del objeto

                        Vector3 nuevaPosicion = posicionIconoAciertoFallo.transform.position + (Vector3.up * 2f) + (Vector3.up * altura);
                        

                        // The fixed x places the icon near the button that was pressed; any other
                        // value leaves the x of the reference position.
                        switch (botonDeLaRespuestaSeleccionado)
                            {
                                case  "botonVerdadero":
                                    nuevaPosicion.x = -3.14f;
                                    break;
                                case "botonFalso":
                                    nuevaPosicion.x = 3.99f;
                                break;
                            }
                        

                        // Asignar la nueva posición al botón
                        objeto.transform.position = nuevaPosicion;
                }

                
                //Esperar hasta el próximo frame
                yield return null;
            }

            // Reached only after the full duration, so starting a second fade on the same icon
            // during the first lets both coroutines write its color.
            objeto.SetActive(false);
        }
        else
        {
            Debug.LogError("Renderer o material no encontrados en el objeto.");
        }
    }

    /// <summary>
    /// Returns after a quarter second; the coroutine itself does no other work.
    /// </summary>
    public IEnumerator esperarUnTiempo()
    {
        yield return new WaitForSeconds(0.25f);
    }

    public void seleccionarNuevoNivel()
    {

        Debug.Log("CLIC 1");

        // Detener la musica de fondo del nivel
        audioControlador.instance.detenerMusicaDeFondoMiniJuegos();
        Debug.Log("CLIC 2");
        StartCoroutine(esperarUnTiempo());
        Debug.Log("CLIC 3");
        
        // Saving before the load lets the next scene, or a retry of this one, read the coin total
        // in Start.
        PlayerPrefs.SetInt("monedas", monedasRecolectadas);
        SceneManager.LoadScene(nivelACargar);

    }

    /// <summary>
    /// Builds the form from the round counters and PlayerPrefs values and starts the POST
    /// coroutine, which runs in the background.
    /// </summary>
    public void enviarEstadisticasAlServidor()
    {   
        // Obtener el correo de usuario 
        string correoUsuario = "";
        if(PlayerPrefs.HasKey("usuario"))
        {
            correoUsuario = PlayerPrefs.GetString("usuario");
        }

        // Si el correo esta vacío enviar como sin registrar
        if(correoUsuario == "" || correoUsuario == null)
        {
            // A missing or empty stored user is replaced by a fixed placeholder address, so a form
            // is always sent.
            correoUsuario = "sin-registrar@juego.example";
        }

        if(correoUsuario != "")
        {
            validarCodigoDeJuego();

            DateTime fechaActual = DateTime.Now;
            // Local time in a sortable year-month-day hours:minutes:seconds format.
            string formatoFecha = fechaActual.ToString("yyyy-MM-dd HH:mm:ss");
            string nivelRealidadAumentada =  "no";





            // Solicitud POST
            WWWForm form = new WWWForm();
            form.AddField("correo", correoUsuario);
            form.AddField("aciertos",aciertos);
            form.AddField("fallas", errores);
            form.AddField("operacionesTotales",cantidadDeOperacionesDelNivel);
            form.AddField("tiempo", segundosTranscurridos);
            // The score sent is the whole coin total, including coins carried over from earlier
            // attempts.
            form.AddField("puntaje", monedasRecolectadas);
            form.AddField("tabla", multiplicando);
            form.AddField("modo_juego", "off");
            form.AddField("fecha", formatoFecha);
            form.AddField("codigoDelJuego", codigoDelJuego);
            form.AddField("nivelRealidadAumentada", nivelRealidadAumentada);
            form.AddField("nombreNivelJugado", "Mini Juego Verdadero Falso");

            form.AddField("tipoDePlataforma", tipoDePlataforma);


            StartCoroutine(EnviarSolicitudPOST("https://juego.example/scripts/sam/set-estadisticas-nivel.php", form));

        }
        
    }

    /// <summary>
    /// Falls back to "N/A" when no activation code is stored, so the form field is never left
    /// unset.
    /// </summary>
    public void validarCodigoDeJuego()
    {
        if(PlayerPrefs.HasKey("codigo_activacion"))
        {
            codigoDelJuego = PlayerPrefs.GetString("codigo_activacion");
        }
        else
        {
            codigoDelJuego = "N/A";
        }
        
    }


    /// <summary>
    /// Waits for the request to complete and only logs the outcome; the using block disposes the
    /// request once it has been handled.
    /// </summary>
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        // Crear una nueva solicitud UnityWebRequest
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            // Enviar la solicitud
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
    /// Sets the platform label sent with the statistics; Start calls it first so the value exists
    /// before any POST.
    /// </summary>
    public void validarTipoDePlataforma()
    {
        tipoDePlataforma = "windows"; 
    }


}
