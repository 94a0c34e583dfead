using UnityEngine;

/// <summary>
/// Answer option two. When the player touches it, it checks valorAsignado2 against the current
/// product held by nivelControlador and then applies either the reward or the penalty.
/// </summary>
public class resultado17_opc2 : MonoBehaviour
{
    //Los ojetos en la escena se hacen publicos
    public static resultado17_opc2 instance;
    /// <summary>
    /// This is compared as a plain string, and only the exact value "no" lets a touch be scored.
    /// Start overwrites the Inspector value from PlayerPrefs.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    public GameObject elementoPadre;
    //Aca se captura el resultado de la opcion dos 
    public int valorAsignado2;
    
    /// <summary>
    /// A later Awake on another copy of this script replaces instance, so only the last one loaded
    /// is reachable through it.
    /// </summary>
    private void Awake()
    {
        //**// El Script se guarda en la propiedad instance
        instance = this;
    }

    //-----Funcion que se llama una vez cargada la escena-------//
    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    //----- Funcion que recibe el gameObject que este compuesto por un Collider2D de la escena-------//
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Colliders without the "jugador" tag are ignored, and so is every touch while builder
        // mode is on. Neither changes score, lives or streak.
        if (juegoEnModoConstructor == "no" && other.tag == "jugador")
        {
            // The product is recomputed on every touch, so it always matches the operation on
            // screen at that moment. Example: 7 and 3 give 21, so only a valorAsignado2 of 21
            // counts as a hit.
            int operacionMatematica = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            if (valorAsignado2 == operacionMatematica)
            {
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                // The next operation is loaded only after the comparison above, so the new factors
                // never affect the verdict of this touch.
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }
            else
            {
                //---> Cuando la respuesta esta equivocada muestra la respuesta correcta
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                //---> Elimina la respuesta correcta
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                //---> Cuando la respuesta esta equivocada muestra la respuesta correcta
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
        }
    }

    //-----Funcion que suma los puntos obtenidos en la partida actual-------//
    private void aumentarPuntos()
    {
        //----- Aumenta 50 monedas -----------//
        nivelControlador.instance.monedasRecolectadas += 50;
        //----- Actualiza el componente -----------//
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    //-----Funcion que muestra un destello-------//
    private void mostrarEfectoPorAcierto()
    {
        //Desactiva el elemento padre
        elementoPadre.SetActive(false);
        //-----Muestra destello--------//
        GameObject destello2 = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        //-----Destello 2 dura 0.55 segundos----------//
        Destroy(destello2, 0.55f);
        //-----Audio--------//
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    //-----Funcion que suma los aciertos en la partida actual -------//
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        //---Actualiza las operaciones
        nivelControlador.instance.mostrarSiguienteOperacion();
        //----- Actualiza el componente -----------//
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    //-----Funcion que suma en uno los aciertos seguidos-------//
    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Only the exact counts 4, 7 and 9 raise the motivation flag. Nothing here clears it, so
        // the fifth hit in a row leaves the flag as the fourth hit left it.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        }
    }

    //-----Funcion que resta los puntos obtenidos en la partida actual-------//
    private void restarPuntos()
    {
        // Coins never go negative here. Example: 25 becomes 15, while 6 becomes 0 rather than -4.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            //----- Resta 10 monedas --------//
            nivelControlador.instance.monedasRecolectadas -= 10;
        }
        else
        {
            //----- Si el jugador tiene 9 o menos monedas las pone en zero --------//
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        //----- Actualiza el componente -----------//
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    //-----Funcion que resta vidas al Jugador-------//
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    //-----Funcion que muestra explosion-------//
    private void mostrarEfectoPorFalla()
    {
        int operacionMatematica = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        // elementoPadre is hidden only when this option holds the correct product. Otherwise it
        // stays visible after the explosion.
        if (valorAsignado2 == operacionMatematica)
        {
            //Desactiva el elemento padre
            elementoPadre.SetActive(false);
        }
        //-----Muestra explosion--------//
        GameObject explosion2 = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        //-----Explosion 2 dura 0.27 segundos----------//
        Destroy(explosion2, 0.27f);
        //-----Audio--------//
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    //-----Funcion que suma los errores en la partida actual -------//
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    //-----Funcion que vuelve a cero los aciertos actuales-------//
    private void resetearCantidadAciertosSeguidos()
    {
        // Restarting from zero makes the 4, 7 and 9 thresholds count again from the next hit.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    //-----Funcion que valida si el juego quedo guardado en modo constructor-------//
    public void validarSiEstaEnModoConstructor()
    {
        // With no saved key, the mode falls back to "no". A saved string other than "si" or "no"
        // is kept unchanged, and since it is not "no", it stops answers from being scored.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor")) {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }else if(juegoEnModoConstructor == "no"){
                juegoEnModoConstructor = "no";
            }
        }else{
            juegoEnModoConstructor = "no";
        }
    }
}
