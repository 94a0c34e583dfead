/*
 * Reacts to the player touching the first of three answer options; resultado56 writes this
 * option's number at start. The option reacts only when the constructor-mode flag read from
 * PlayerPrefs is "no" and the collider is tagged "jugador". It then compares valorAsignado1 with
 * multiplicando times multiplicador from nivelControlador. A match adds 50 coins, hides
 * elementoPadre with a sparkle and a sound, counts a hit, moves to the next operation and extends
 * the streak. A mismatch takes up to 10 coins and a life, shows an explosion, counts an error and
 * zeroes the streak. No level-ending check follows either branch here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado56_opc1 : MonoBehaviour
{
    //VARIABLES SINGLETON
    public static resultado56_opc1 instance;


    //VARIABLES PARA VERIFICAR SI JUEGO ESTA EN MODO CONSTRUCTOR
    public string juegoEnModoConstructor = "no";


    //DEMAS VARIABLES
    public GameObject elementoPadre;


    /// <summary>
    /// Written through instance by resultado56 during its Start, holding the correct answer or a
    /// distractor.
    /// </summary>
    public int valorAsignado1;


    /// <summary>
    /// resultado56 writes valorAsignado1 through this reference, so it has to be set before that
    /// script's Start runs.
    /// </summary>
    private void Awake()
    {
        //INICIANDO VARIABLE SINGLETON
        instance=this;
    }

    private void Start()
    {
        //VERIFICAR SI ESTA EN MODO CONSTRUCTOR
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the exact string "no" enables answering; a stored "si" or any other string makes
        // the trigger ignore every touch.
        if(juegoEnModoConstructor=="no"){
            if(other.tag=="jugador")
            {
                //GUARDANDO EL RESULTADO DE LA OPERACION MATEMATICA
                int resultadoMultiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                //VALIDANDO SI EL USUARIO ESCOGIO LA RESPUESTA CORRECTA
                if(valorAsignado1==resultadoMultiplicacion)
                {
                    //EJECUTANDO ACCIONES PORQUE ACERTO
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else
                {
                    //MOSTRANDO PANELCITO EN SCREEN DE QUE FALLO
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // Hands the touched wrong value to eliminarNumeroRespuestaCorrecta right after
                    // the error panel is shown.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                    //EJECUTANDO ACCIONES PORQUE FALLO
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }
            }
        }
    }

    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas=nivelControlador.instance.monedasRecolectadas+50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        elementoPadre.SetActive(false);
        GameObject cloneFx = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The sparkle copy is removed after 0.55 seconds; the miss explosion below is removed
        // after 0.27 seconds.
        Destroy(cloneFx, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // The motivation flag is raised only when the streak reaches exactly 4, 7 or 9; other
        // counts leave it unchanged.
        switch(nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4:
                nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;

            case 7:
                nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;

            case 9:
                nivelControlador.instance.mostrarTextoDeMotivacion=true;
            break;
        }
    }

    private void restarPuntos()
    {
        // Keeps the coin total at zero or above: 25 coins become 15, and 4 coins become 0.
        if(nivelControlador.instance.monedasRecolectadas>=10)
        {
            nivelControlador.instance.monedasRecolectadas=nivelControlador.instance.monedasRecolectadas-10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas=0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    private void mostrarEfectoPorFalla()
    {
        //GUARDANDO EL RESULTADO DE LA OPERACION MATEMATICA
        int resultadoMultiplicacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado1==resultadoMultiplicacion)
        {
            elementoPadre.SetActive(false);
        }
        GameObject cloneFx = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(cloneFx, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    //PARA VALIDAR SI EL JUEGO ESTA EN MODO CONSTRUCTOR
    public void validarSiEstaEnModoConstructor()
    {
        if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor=PlayerPrefs.GetString("juego_en_modo_constructor");
            // A stored value other than "si" or "no" is kept as read, and OnTriggerEnter2D then
            // treats it as not "no".
            if(juegoEnModoConstructor=="si")
            {
                juegoEnModoConstructor="si";
            }
            else if(juegoEnModoConstructor=="no")
            {
                juegoEnModoConstructor="no";
            }
        }
        else
        {
            juegoEnModoConstructor="no";
        }
    }
}
