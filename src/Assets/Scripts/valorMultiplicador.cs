using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.TextCore;
using TMPro;
using System;
using System.Collections;

/// <summary>
/// Trigger placed on each bridge. When the player touches it, this class shows the three answer
/// choices for multiplicando times valorDelMultiplicador, places the correct answer at random among
/// two distractors, and unlocks the child bridge.
/// </summary>
public class valorMultiplicador : MonoBehaviour
{
    //-------------------------------------
    public static valorMultiplicador instance;
    //-------------------------------------
    public string juegoEnModoConstructor = "no";
    public GameObject panelMostrarOpcionesDeRespuesta; // Este es el objeto que se dará de baja (desactivar objeto)
    //---------------------------------------
    private int posicionOpcionDerespuesta0;
    private int posicionOpcionDerespuesta1;
    private int posicionOpcionDerespuesta2;
    private bool opcionDerespuestaElegida0 = false;
    private bool opcionDerespuestaElegida1 = false;
    private bool opcionDerespuestaElegida2 = false;
    private int valorRespuestaAleatoria1;
    private int valorRespuestaAleatoria2;
    public int valorDelMultiplicador; // Este valor se asigna desde el inspector a cada objeto valoMultiplicacionr
    public int valorDeLaRespuesta; // Este es el resultado de la operacion matematica que debe realizar el personaje
    private Sprite nombreNumeroParaAsignar;
    public Image imagenBoton0;
    public Image imagenBoton1;
    public Image imagenBoton2;
    public RectTransform panelRectTransform; // Esta variable contendra una referencia al panel que aparecera para elegir la opcion de resultado
    public RectTransform panelRectTransform2; // Esta variable contendra una referencia al panel que aparecera para elegir la opcion de resultado
    public Sprite nuevoSpriteValorMultiplicador; // Esta variable contiene el sprite que se le asignará al objeto, cuando el personaaje pase sobre él, para mostrar visualmente que ese objeto ya fue transitado o usado.
    public GameObject objetoValorMultiplicador; // Esta variable contiene el objeto que se le asignará para animar en el momentoen que el personaje pase sobre él.
    public GameObject jugador; // Esta variable contiene el objeto jugador para asignarlo en la funcion animarPanelConLasOpcionesDerespuesta y detener el jugador
    public float growDuration = 0.5f; // Esta variable se usó para determinar una velocidad al realizar la animacion que hace aparecer el panel con las opciobnes de respuestas.
    private GameObject puenteHijo; // Esta variable contiene la referencia a las ofertas de puente que por éste se desbloquea. Es el puente del cual, el personaje, tiene que elegir un numerpo para desbloqueariono.

    private void Awake()
    {
        // Each object of this class overwrites instance, so it holds whichever one ran Awake last.
        instance = this;
    }
    void Start()
    {

        validarSiEstaEnModoConstructor();

    }
    //-------------------------------------------------------------------
    private void OnTriggerEnter2D(Collider2D other)
    {
       
        // Reacts only to objects tagged "jugador" and only outside constructor mode.
        // juegoEnModoConstructor is read from PlayerPrefs in Start.
        if (other.tag == "jugador" && juegoEnModoConstructor == "no")
        {
            // ----------------------------------
            jugadorControlador.instance.detenerMovimientoJugador();
            // ----------------------------------
            uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta = true;
            // ----------------------------------
            cambiarSpriteRenderer();
            //------------------------------------

            // ---------------------------------------------
            GameObject panelOpcionesDeResultado = GameObject.Find("panelOpcionesDeResultado");
            // GameObject.Find only returns active objects, so the panel and its three buttons must
            // be active in the scene when the player enters. Scaling the panel to zero, rather
            // than deactivating it, keeps it findable.
            GameObject botonResultado_opc1 = GameObject.Find("botonOpcionResultado0");
            GameObject botonResultado_opc2 = GameObject.Find("botonOpcionResultado1");
            GameObject botonResultado_opc3 = GameObject.Find("botonOpcionResultado2");
            GameObject objetoPanel = GameObject.Find("panelOpcionesDeResultado");
            // Encuentra el jugador en la escena
            GameObject jugadorPrueba = GameObject.Find("jugador");
            //-----------------------------------------
            if (panelOpcionesDeResultado != null && botonResultado_opc1 != null && botonResultado_opc2 != null && botonResultado_opc3 != null && objetoPanel != null && jugadorPrueba != null)
            {
                // Obtén los componentes del botón
                panelMostrarOpcionesDeRespuesta = panelOpcionesDeResultado;
                imagenBoton0 = botonResultado_opc1.GetComponent<Image>();
                imagenBoton1 = botonResultado_opc2.GetComponent<Image>();
                imagenBoton2 = botonResultado_opc3.GetComponent<Image>();
                panelRectTransform = objetoPanel.GetComponent<RectTransform>();
                panelMostrarOpcionesDeRespuesta = panelOpcionesDeResultado;
                jugador = jugadorPrueba;
                // The scale is set to zero before the coroutine starts, so the growth begins from
                // nothing and the panel is not shown at full size for a frame.
                panelRectTransform.localScale = Vector3.zero; // Inicializamos el panel con escala minima para hacer la animacion de la aparicion y agradable a la vista, no pasa de un momento a otro
                StartCoroutine(animarPanelConLasOpcionesDerespuesta());
                // ---------------------------------------------
                audioControlador.instance.reproducirEfectoDeSonido(66);
                // ---------------------------------------------
            }
            else
            {
                // The code after this if/else still runs when a lookup fails. The answer, the
                // level values and the button images are still set, but the panel is not animated
                // and no sound is played.
                Debug.Log("HAY UNO NULO ...................");
            }
            //------------------------------------
            valorDeLaRespuesta = nivelControlador.instance.multiplicando * valorDelMultiplicador;
            // The multiplier and result go to nivelControlador before the UI refresh and the
            // operation audio, because those two calls run right after and need the new values.
            nivelControlador.instance.multiplicador = valorDelMultiplicador;
            nivelControlador.instance.resultado = valorDeLaRespuesta;
            //------------------------------------
            uiControlador.instance.actualizarOperacionMatematicaUI();
            nivelControlador.instance.activarReproducionAudioOperacionHaRealizar();
            // -----------------------------------
            opcionDerespuestaElegida0 = false;
            opcionDerespuestaElegida1 = false;
            opcionDerespuestaElegida2 = false;
            // -----------------------------------
            definirPosicionOpcionDeRespuesta0();
            definirPosicionOpcionDeRespuesta1();
            definirPosicionOpcionDeRespuesta2();
            //-------------------------------------
            // Ahora, verificamos que se multiplicaron por todos los números del 1 al 9
            // Es decir que todas las variables multiplicoPor0, multiplicoPor1, multiplicoPor2, multiplicoPor3, multiplicoPor4, multiplicoPor5, multiplicoPor6, multiplicoPor7 y multiplicoPor8 
            // esten en 'true' para habilitar la reproduccion del libro resumen
            // Si el personaje chocó/colisiono/activó con el valorMultiplicador de 9, verificamos que se haya colisionado con todos los puentes (0 al 8).
            if (valorDelMultiplicador == 9)
            {
                // Reaching the bridge for 9 ends the level only when the bridges for 0 through 8
                // have all been used. Otherwise the operation audio is stopped and the reminder
                // sound plays instead.
                if (nivelControlador.instance.multiplicoPor0 && nivelControlador.instance.multiplicoPor1 && nivelControlador.instance.multiplicoPor2 && nivelControlador.instance.multiplicoPor3 && nivelControlador.instance.multiplicoPor4 && nivelControlador.instance.multiplicoPor5 && nivelControlador.instance.multiplicoPor6 && nivelControlador.instance.multiplicoPor7 && nivelControlador.instance.multiplicoPor8)
                {
                    // Los puentes para resolver la operacion de multiplicar por del 0 al 8 ya no son paases para que el personaje pase, estan habilitados todos los puentes.
                    PlayerPrefs.SetInt("titulo_resumen", nivelControlador.instance.multiplicando); // Este metodo se ejecuta cuando se ha multiplicado por 9,pero, ANTES, verificar que se multiplicó por todos los números del 1 al 9. 
                    nivelControlador.instance.finalizoElNivel = true;
                }
                else {// Stop the corutina audio de la operacion matematica que debe emitir el audio
                    // Stops the operation audio requested just above, before the reminder sound
                    // starts.
                    nivelControlador.instance.StopCorrutinaAudioOperacion();
                    // Vuelve a reproducir el efecto audio explicando al personaje que debe pasar por todas las opciones de multiplicar del 1 al 9
                    audioControlador.instance.reproducirEfectoDeSonido(67); // Siempre reproducir este audio: Siguiendo las reglas de multiplicar del 0 al 9. Para al resolver el problema matematico ir al portal de llegada en busca del resumen.
                }
            }
            //-------------------------------------
            puenteHijo = transform.Find("puente").gameObject;
            if (puenteHijo != null)
            {
                // El puente está en desuso pero no eliminado
                if (puenteHijo.activeSelf == false)
                {
                    // Quiero hacer que el puente ahora esté activo, es decir la coleccion de opciones de respuestas se haga visible (el panel no tiene porqué pero, vamos a ver).
                    puenteHijo.SetActive(true);
                   
                }
            }
        }



    }
    //------------------------------------------
    void definirPosicionOpcionDeRespuesta0() // LA PRIMERA OFERTA DE RESPUESTA SIEMPRE TENDRÁ AL RESULTADO DE LA OPERACIÓNE MATEMÁTICA QUE EL PERSONAJE DEBE RESOLVER:
    {
        //----------------------------------------
        posicionOpcionDerespuesta0 = UnityEngine.Random.Range(0, 3);
        //----------------------------------------
        switch (posicionOpcionDerespuesta0)
        {
            case 0:
                // In these methods botonResultado_opc1, botonResultado_opc2 and
                // botonResultado_opc3 name types with a static instance, not the local GameObjects
                // found in OnTriggerEnter2D. Slot 0 goes to valorAsignado1, slot 1 to
                // valorAsignado2 and slot 2 to valorAsignado3, matching imagenBoton0 to
                // imagenBoton2.
                botonResultado_opc1.instance.valorAsignado1 = valorDeLaRespuesta;
                break;
            case 1:
                botonResultado_opc2.instance.valorAsignado2 = valorDeLaRespuesta;
                break;
            case 2:
                botonResultado_opc3.instance.valorAsignado3 = valorDeLaRespuesta;
                break;

            default:
                break;
        }


        // Shows the correct answer's sprite in the chosen slot and marks that slot as taken.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta0, valorDeLaRespuesta);

    }
    void definirPosicionOpcionDeRespuesta1() // Entre la ocpion 1 y la opcion 2 tambien se elegirá al azar, un número entre
    {                                       // si los números de resultado son entre 
                                            // 0,1,2 entonces los valores los numeros son entre 1 y 3
        //----------------------------------
        posicionOpcionDerespuesta1 = UnityEngine.Random.Range(0, 3);  // Elige la cantidad entre 0 - 2 posibles posiciones de las 3 opciones de Respuesta
        // Rerolls until this distractor sits in a different slot from the correct answer. Only two
        // of the three slots qualify, so each draw has a two in three chance to end the loop.
        while (posicionOpcionDerespuesta1 == posicionOpcionDerespuesta0)
        {
            posicionOpcionDerespuesta1 = UnityEngine.Random.Range(0, 3);
        }
        //------------------------------------
        if (valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2)
        {
            // Unity's integer Random.Range excludes its upper bound. For answers 0 to 2 the
            // distractor is therefore answer + 1 to answer + 3, always above the answer. Example:
            // answer 2 gives 3, 4 or 5.
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            valorRespuestaAleatoria1 = UnityEngine.Random.Range(minimoLimite, maximoLimite);
        }
        else if (valorDeLaRespuesta == 3)
        {
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            int minimoLimite2 = valorDeLaRespuesta - 1;
            int maximoLimite2 = valorDeLaRespuesta - 3;
            int respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            int respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            valorRespuestaAleatoria1 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon);
            // Rerolls until this distractor differs from the correct answer, so only one button
            // ever carries the right number.
            while (valorRespuestaAleatoria1 == valorDeLaRespuesta)
            {
                valorRespuestaAleatoria1 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon);
            }
        }
        else
        {
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            int minimoLimite2 = valorDeLaRespuesta - 1;
            int maximoLimite2 = valorDeLaRespuesta - 4;
            int respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            int respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            valorRespuestaAleatoria1 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon); // aca no toma el valor que se multiplica - 1 ni el valor que se multiplica + 1, cubre todo el espectro en cualquier casca, menos el resultado de la misma
            // The bounds are recomputed from the same answer on every pass, so each retry draws
            // within the same limits as the first attempt.
            while (valorRespuestaAleatoria1 == valorDeLaRespuesta)
            {
                minimoLimite = valorDeLaRespuesta + 1;
                maximoLimite = valorDeLaRespuesta + 4;
                minimoLimite2 = valorDeLaRespuesta - 1;
                maximoLimite2 = valorDeLaRespuesta - 4;
                respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
                respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
                valorRespuestaAleatoria1 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon); // aca no toma el valor que se multiplica - 1 ni el valor que se multiplica + 1, cubre todo el espectro en cualquier casca, menos el resultado de la misma
            }

        }
        //------------------------------------
        switch (posicionOpcionDerespuesta1)
        {
            case 0:
                botonResultado_opc1.instance.valorAsignado1 = valorRespuestaAleatoria1;
                break;
            case 1:
                botonResultado_opc2.instance.valorAsignado2 = valorRespuestaAleatoria1;
                break;
            case 2:
                botonResultado_opc3.instance.valorAsignado3 = valorRespuestaAleatoria1;
                break;

            default:
                break;
        }

        // Shows the first distractor's sprite in its slot and marks that slot as taken.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta1, valorRespuestaAleatoria1);

    }
    /// <summary>
    /// Takes the one slot that options 0 and 1 left free. It reads the opcionDerespuestaElegida
    /// flags, which asignarImagenOpcionDeRespuesta sets, so it must run after
    /// definirPosicionOpcionDeRespuesta0 and definirPosicionOpcionDeRespuesta1 and after the flags
    /// are reset in OnTriggerEnter2D.
    /// </summary>
    void definirPosicionOpcionDeRespuesta2() // Esta opcion 2 debe tomar la posicion que quedó libre por el resultado matemático asignado a la opcion 0.
    {                                       // Estó significa que en en el if bajo pregunto cual posicion quediño libre
                                            // si fue la posicion 0, 1 o 3, para que esta opcion 2 tome esa posicion libre.
                                            // Dos ejemplos:
                                            /*
                                             * Ejemplo 1:
                                             * Si la operacion matemática a resolver es => 4 x 5 = 20
                                             * opcionDeRespuesta0 está llena por el valor 20. Electo ramdomicamente de 0-2
                                             * Si opcionDeRespuesta1 eligio ramdomicamente la 2. Es decir que la posicion 0 quedó libre
                                             * entonces, esta posicion que está decidiendo asignarle un valor, va a tomar el número 0, correspondiente a
                                             * asignarse en la primera posicion
                                             */
                                            /*
                                             * Ejemplo 2:
                                             * Si la operacion matemática a resolver es => 4 x 5 = 20
                                             * opcionDeRespuesta0 está llena por el valor 20. Electo ramdomicamente de 0-2
                                             * Si opcionDeRespuesta1 eligio ramdomicamente la 1. Es decir que la posicion 2 quedó libre
                                             * entonces, esta posicion que está decidiendo asignarle un valor, va a tomar el número 2, correspondiente a
                                             * asignarse en la tercera posicion
                                             */

        //----------------------------------
        if (!opcionDerespuestaElegida0)
        {
            // Exactly one flag is still false at this point, because options 0 and 1 always claim
            // two different slots. One branch therefore always matches. If none did,
            // posicionOpcionDerespuesta2 would keep the value from the previous trigger.
            posicionOpcionDerespuesta2 = 0;

        }
        else if (!opcionDerespuestaElegida1)
        {
            posicionOpcionDerespuesta2 = 1;
        }
        else if (!opcionDerespuestaElegida2)
        {
            posicionOpcionDerespuesta2 = 2;
        }
        //---------------------------------
        if (valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2)
        {
            // En este subconjunto logico, la variable valorRespuesta2 al no ser la operacion matematica
            // a resolver, sino aquella que intentará crear una opciones de respuesta valida
            // ciertamen de no obtener el resultado de respuesta
            // se decidio hacer el resultado del valorRespuesta2 en funcion del valorMatemáticoAResolver y su variabilidad
            // se decidio generar en base a ese resultado un valor aleatoriamente entre 
            // el valorMatematicoAResolver, el resultado del a operacion (+1) y el resultado de la operacion (+4)
            // Si tenemos en cuenta caso un resultado => 2 (+1 = 3) y (+4 = 6) el valorRespuesta2 debe ser aleatoriamente entre
            // el rango de 3 a 6
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            valorRespuestaAleatoria2 = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            // Only option 1 can collide here, since every value drawn is above the answer. Two of
            // the three values remain free, so the loop ends.
            while (valorRespuestaAleatoria1 == valorRespuestaAleatoria2)
            {
                valorRespuestaAleatoria2 = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            }

        }
        else if (valorDeLaRespuesta == 3)
        {
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            int minimoLimite2 = valorDeLaRespuesta - 1;
            int maximoLimite2 = valorDeLaRespuesta - 3;
            int respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            // Both bounds are redrawn until neither equals option 1 before the final value is
            // drawn between them.
            while (valorRespuestaAleatoria1 == respuestaArandon)
            {
                respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            }
            int respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            while (valorRespuestaAleatoria1 == respuestaArandon2)
            {
                respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            }
            valorRespuestaAleatoria2 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon);
            // A distractor is rejected when it equals either option 1 or the correct answer, so
            // the three buttons show three different numbers.
            while (valorRespuestaAleatoria2 == valorRespuestaAleatoria1 || valorRespuestaAleatoria2 == valorDeLaRespuesta)
            {
                valorRespuestaAleatoria2 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon);
            }

        }
        else
        {
            int minimoLimite = valorDeLaRespuesta + 1;
            int maximoLimite = valorDeLaRespuesta + 4;
            int minimoLimite2 = valorDeLaRespuesta - 1;
            int maximoLimite2 = valorDeLaRespuesta - 4;
            int respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            while (valorRespuestaAleatoria1 == respuestaArandon)
            {
                respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
            }
            int respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            while (valorRespuestaAleatoria1 == respuestaArandon2)
            {
                respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
            }
            valorRespuestaAleatoria2 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon); // aca no toma el valor que se multiplica - 1 ni el valor que se multiplica + 1, cubre todo el espectro en cualquier casca, menos el resultado de la misma
            // The same rule applies for answers above 3. The bounds are recomputed and redrawn on
            // each pass, and the loop keeps going until the value differs from both option 1 and
            // the answer.
            while (valorRespuestaAleatoria2 == valorRespuestaAleatoria1 || valorRespuestaAleatoria2 == valorDeLaRespuesta)
            {
                minimoLimite = valorDeLaRespuesta + 1;
                maximoLimite = valorDeLaRespuesta + 4;
                minimoLimite2 = valorDeLaRespuesta - 1;
                maximoLimite2 = valorDeLaRespuesta - 4;
                respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
                while (valorRespuestaAleatoria1 == respuestaArandon)
                {
                    respuestaArandon = UnityEngine.Random.Range(minimoLimite, maximoLimite);
                }
                respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
                while (valorRespuestaAleatoria1 == respuestaArandon2)
                {
                    respuestaArandon2 = UnityEngine.Random.Range(minimoLimite2, maximoLimite2);
                }
                valorRespuestaAleatoria2 = UnityEngine.Random.Range(respuestaArandon2, respuestaArandon); // aca no toma el valor que se multiplica - 1 ni el valor que se multiplica + 1, cubre todo el espectro en cualquier casca, menos el resultado de la misma
            }
        }
        //-------------------------------
        switch (posicionOpcionDerespuesta2)
        {
            case 0:
                botonResultado_opc1.instance.valorAsignado1 = valorRespuestaAleatoria2;
                break;
            case 1:
                botonResultado_opc2.instance.valorAsignado2 = valorRespuestaAleatoria2;
                break;
            case 2:
                botonResultado_opc3.instance.valorAsignado3 = valorRespuestaAleatoria2;
                break;

            default:
                break;
        }

        // Fills the last free slot. After this call all three flags are true.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta2, valorRespuestaAleatoria2);

    }
    void asignarImagenOpcionDeRespuesta(int posicionOpcionDerespuesta, int valor)
    {
        // Only values 0 to 100 have a sprite. Any other value falls to default and leaves
        // nombreNumeroParaAsignar as the previous call set it, so the button shows that earlier
        // sprite.
        switch (valor)
        {
            case 0:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero0;
                break;
            case 1:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero1;
                break;
            case 2:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero2;
                break;
            case 3:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero3;
                break;
            case 4:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero4;
                break;
            case 5:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero5;
                break;
            case 6:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero6;
                break;
            case 7:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero7;
                break;
            case 8:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero8;
                break;
            case 9:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero9;
                break;
            case 10:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero10;
                break;
            case 11:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero11;
                break;
            case 12:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero12;
                break;
            case 13:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero13;
                break;
            case 14:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero14;
                break;
            case 15:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero15;
                break;
            case 16:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero16;
                break;
            case 17:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero17;
                break;
            case 18:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero18;
                break;
            case 19:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero19;
                break;
            case 20:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero20;
                break;
            case 21:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero21;
                break;
            case 22:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero22;
                break;
            case 23:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero23;
                break;
            case 24:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero24;
                break;
            case 25:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero25;
                break;
            case 26:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero26;
                break;
            case 27:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero27;
                break;
            case 28:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero28;
                break;
            case 29:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero29;
                break;
            case 30:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero30;
                break;
            case 31:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero31;
                break;
            case 32:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero32;
                break;
            case 33:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero33;
                break;
            case 34:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero34;
                break;
            case 35:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero35;
                break;
            case 36:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero36;
                break;
            case 37:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero37;
                break;
            case 38:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero38;
                break;
            case 39:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero39;
                break;
            case 40:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero40;
                break;
            case 41:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero41;
                break;
            case 42:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero42;
                break;
            case 43:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero43;
                break;
            case 44:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero44;
                break;
            case 45:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero45;
                break;
            case 46:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero46;
                break;
            case 47:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero47;
                break;
            case 48:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero48;
                break;
            case 49:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero49;
                break;
            case 50:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero50;
                break;
            case 51:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero51;
                break;
            case 52:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero52;
                break;
            case 53:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero53;
                break;
            case 54:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero54;
                break;
            case 55:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero55;
                break;
            case 56:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero56;
                break;
            case 57:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero57;
                break;
            case 58:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero58;
                break;
            case 59:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero59;
                break;
            case 60:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero60;
                break;
            case 61:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero61;
                break;
            case 62:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero62;
                break;
            case 63:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero63;
                break;
            case 64:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero64;
                break;
            case 65:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero65;
                break;
            case 66:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero66;
                break;
            case 67:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero67;
                break;
            case 68:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero68;
                break;
            case 69:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero69;
                break;
            case 70:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero70;
                break;
            case 71:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero71;
                break;
            case 72:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero72;
                break;
            case 73:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero73;
                break;
            case 74:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero74;
                break;
            case 75:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero75;
                break;
            case 76:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero76;
                break;
            case 77:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero77;
                break;
            case 78:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero78;
                break;
            case 79:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero79;
                break;
            case 80:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero80;
                break;
            case 81:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero81;
                break;
            case 82:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero82;
                break;
            case 83:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero83;
                break;
            case 84:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero84;
                break;
            case 85:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero85;
                break;
            case 86:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero86;
                break;
            case 87:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero87;
                break;
            case 88:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero88;
                break;
            case 89:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero89;
                break;
            case 90:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero90;
                break;
            case 91:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero91;
                break;
            case 92:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero92;
                break;
            case 93:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero93;
                break;
            case 94:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero94;
                break;
            case 95:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero95;
                break;
            case 96:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero96;
                break;
            case 97:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero97;
                break;
            case 98:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero98;
                break;
            case 99:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero99;
                break;
            case 100:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero100;
                break;

            default:
                break;
        }
        //-------------------------
        switch (posicionOpcionDerespuesta)
        {
            // Marking the slot as used here is what definirPosicionOpcionDeRespuesta2 relies on to
            // find the free slot. The slot index also picks the matching imagenBoton0,
            // imagenBoton1 or imagenBoton2.
            case 0:
                {
                    opcionDerespuestaElegida0 = true;
                    imagenBoton0.sprite = nombreNumeroParaAsignar;
                    break;
                }


            case 1:
                {
                    opcionDerespuestaElegida1 = true;
                    imagenBoton1.sprite = nombreNumeroParaAsignar;
                    break;
                }



            case 2:
                {
                    opcionDerespuestaElegida2 = true;
                    imagenBoton2.sprite = nombreNumeroParaAsignar;
                    break;
                }




            default:
                break;
        }


    }
    //--------------------------------------------
    //--------------------------------------------
    public void validarSiEstaEnModoConstructor()
    {
        // ------------------------------------------
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // A stored value other than "si" or "no" is kept unchanged. Because OnTriggerEnter2D
            // requires exactly "no", such a value stops this object from reacting to the player.
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            // With no saved key, the game defaults to normal mode, so the trigger works.
            juegoEnModoConstructor = "no";
        }
    }
    //------------------------------------------
    private IEnumerator animarPanelConLasOpcionesDerespuesta()
    {
        // ----------------------------------
        float elapsedTime = 0f;
        // The panel grows from zero to its normal scale of one on every axis.
        Vector3 startScale = Vector3.zero;
        Vector3 endScale = Vector3.one;
        // ----------------------------------
        while (elapsedTime < growDuration)
        {
            elapsedTime += Time.deltaTime;
            // Clamp01 keeps progress at or below 1 on the last frame, when elapsedTime can pass
            // growDuration. With 0.5 seconds at 60 frames per second the growth takes about 30
            // frames.
            float progress = Mathf.Clamp01(elapsedTime / growDuration);
            panelRectTransform.localScale = Vector3.Lerp(startScale, endScale, progress);
            yield return null;
        }
        // Sets the exact final scale after the loop. If growDuration is zero or negative, the loop
        // never runs and the panel jumps straight to full size.
        panelRectTransform.localScale = endScale;
    }
    //------------------------------------------
    
    public void cambiarSpriteRenderer()
    {
        SpriteRenderer spriteRenderer = objetoValorMultiplicador.GetComponent<SpriteRenderer>();

        // Without a SpriteRenderer on objetoValorMultiplicador, the sprite is left as it was.
        if (spriteRenderer != null)
        {
            spriteRenderer.sprite = nuevoSpriteValorMultiplicador;

        }
    }
    //-------------------------------
    public void minimizarpanel()
    {
        GameObject panelOpcionesDeRespuesta = GameObject.Find("panelOpcionesDeResultado");
        if (panelOpcionesDeRespuesta != null)
        {
            panelRectTransform2 = panelOpcionesDeRespuesta.GetComponent<RectTransform>();

        }
        // If the panel is not found, the RectTransform cached earlier is used. Scaling to zero
        // hides the panel while leaving it active, so GameObject.Find can still locate it on the
        // next trigger.
        panelRectTransform2.localScale = Vector3.zero;
    }
    //-------------------------------
    public void inactivarPuentes()
    {
        // Crear un bucle for para iterar sobre los valores del puente desde 0 hasta 8
        for (int i = 0; i <= 8; i++)
        {
            // Construir el nombre del puente basado en el valor i
            var puenteActual = $"multiplicarPor{i}";

            // Buscar el objeto en la escena
            var objetoPuente = GameObject.Find(puenteActual);

            // Verificar si el objeto existe
            if (objetoPuente != null)
            {
                // Transform.Find searches the direct children only, so a "puente" nested deeper is
                // not deactivated.
                var hijoEncontrado = objetoPuente.transform.Find("puente");
                if (hijoEncontrado != null)
                {
                    hijoEncontrado.gameObject.SetActive(false);
                }
            }
        }

 
    }
}
