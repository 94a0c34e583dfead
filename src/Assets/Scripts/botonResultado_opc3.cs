using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;

//Nota: De este script se construyen los prefabs botonResultado_opc1, botonResultado_opc2 y botonResultado_opc3 que aparecen en los niveles.

public class botonResultado_opc3 : MonoBehaviour
{

    /// <summary>
    /// Each copy of this script overwrites instance in Awake, so when several button prefabs are in
    /// a scene, only the last one to wake up is reachable through it.
    /// </summary>
    public static botonResultado_opc3 instance; //Me permitira acceder al script desde cualquier parte del juego

    /// <summary>
    /// Only the exact value "no" lets validarResultadoSeleccionadoOpc3 score a click. "si" or any
    /// other stored text turns clicks into no-ops.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    public GameObject elementoPadre; //Objeto que actuara como padre para todos los elementos referente a este boton.

    public GameObject panelMostrarOpcionesDeRespuesta;//Define el panel que muestra las opciones de respuesta.

    /// <summary>
    /// A click counts as correct only when this equals multiplicando * multiplicador. For example,
    /// 7 x 8 needs valorAsignado3 == 56.
    /// </summary>
    public int valorAsignado3;//Almacenara el resultado mostrado en el boton opc3.
    public GameObject jugador; //Permite hacer referencia al objeto jugador u oveja en este caso.

    //Me permite inicicializar el script
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        validarSiEstaEnModoConstructor(); //Me permite valir si el juego esta en modo constructor
    }

    //Se ejecuta cuando se selecciona el boton 3 con la respuesta
    public void validarResultadoSeleccionadoOpc3()
    {

        // In constructor mode nothing below runs. There is no scoring, no lives lost and no
        // operation marked.
        if (this.juegoEnModoConstructor == "no")
        {
            int resultado_operacion = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

            // This is cleared first because the enemy Update loops only move while this flag is
            // false, so enemies resume on either outcome.
            uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta = false; //El panel con las opciones de respuesta ya no esta desplegado

                valorMultiplicador.instance.minimizarpanel(); //Me permite mover el panel de respuesta hacia abajo


                if (valorAsignado3 == resultado_operacion)//Si el resultado del boton seleccionado corresponde con la respuesta correcta
                {
                    aumentarPuntos(); //Me permite aumentar los puntos acumulados

                    mostrarEfectoPorAcierto(); //Me permite mostrar los efectos por acierto

                    registrarMetricasPorAciertos(); //Me permite registrar las metricas cuando se acierta la respuesta

                    aumentarCantidadAciertosSeguidos(); //Me permite aumentar la cantidad de aciertos seguidos

                    nivelControlador.instance.mostrarIconoDeAcierto(); //Me permite mostrar el icono por acierto en el centro de la pantalla

                    nivelControlador.instance.StopCorrutinaAudioOperacion();//Me permite detener la reproduccion del audio de la operacion.
                }
                else //Si la opcion seleccionada no es la correcta
                {
                    nivelControlador.instance.mostrarIconoDeError(); //Me permite mostrar el icono por fallo en el centro de la pantalla            

                    // The chosen wrong value is passed along so the other script can act on the
                    // options still shown.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3); //Me permite eliminar la respuesta correcta si despues de 2 errores seguidos, el jugador aun no ha acertado la respuesta.

                    restarPuntos(); //Me permite restar los puntos acumulados de acuerdo a la puntuacion de inicio del jugador

                    restarVidasJugador(); //Me permite restar vidas al jugador

                    mostrarEfectoPorFalla(); //Me permite mostrar los efectos por falla

                    registrarMetricasPorFalla(); //Me permite registrar las metricas cuando se falla la respuesta

                    resetearCantidadAciertosSeguidos(); //Me permite resetear la cantidad de aciertos seguidos

                    nivelControlador.instance.mostrarPanelRespuestaErrada(); //Me permite mostrar el panel de respuestas no correctas

                }

                // This runs after both branches, so a multiplier counts as done even when it was
                // answered wrongly.
                marcarOperacionRealizada(); //Me permite marcar las operaciones realizadas.
           
        }
        
    }


    //MODIFICACION DE METODOS CUANDO SE SELECCIONA UNA OPCION CORRECTA

    //Me permite aumentar los puntos acumulados

    private void aumentarPuntos()
    {
        // Each correct answer adds 50 coins, with no upper cap.
        nivelControlador.instance.monedasRecolectadas+=50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    //Me permite mostrar los efectos por acierto
    private void mostrarEfectoPorAcierto()
    {
   GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto,transform.position, transform.rotation);
          // The flash instance is removed after 0.55 s, so repeated hits do not pile up objects.
          Destroy (destello, 0.55f);
          audioControlador.instance.reproducirEfectoDeSonido(14);
    }

    //Me permite registrar las metricas cuando se acierta la respuesta
    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    //Me permite mostrar la siguiente operacion al jugador.
    private void siguienteOperacion()
    {
        nivelControlador.instance.mostrarSiguienteOperacion(); 
         uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    //Me permite aumentar la cantidad de aciertos seguidos
    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // The motivation flag is raised only on the 4th, 7th and 9th hit in a row. Other counts
        // leave it as it was, and it is never cleared here.
        switch(nivelControlador.instance.cantidadAciertosSeguidos)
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




    //MODIFICACION DE METODOS CUANDO SE SELECCIONA UNA OPCION INCORRECTA


    //Me permite restar puntos al momento de fallar las respuestas
    private void restarPuntos()
    {
        //No puede quedar por debajo de cero puntos el jugador
        if(nivelControlador.instance.monedasRecolectadas >=10)
        {
            // Each miss costs 10 coins, floored at zero. For example, 30 becomes 20 and 5 becomes
            // 0.
            nivelControlador.instance.monedasRecolectadas-=10;
        }else{
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }


    //Me permite restar vidas al jugador
    private void restarVidasJugador()
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    //Me permite mostrar los efectos por falla
    private void mostrarEfectoPorFalla()
    {
        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion lasts 0.27 s, shorter than the 0.55 s success flash.
        Destroy (explosion, 0.27f);

        //DECISION SOBRE EL AUDIO COMPLETO DE LA OPERACION
        if(SceneManager.GetActiveScene().name =="tablaDel2")
        {
           // Only the scene named "tablaDel2" plays clip 22 on a miss. Every other scene plays
           // clip 13.
           audioControlador.instance.reproducirEfectoDeSonido(22); //22=EfectOperacion2 Por mostrar el resultado de la operacion al jugador como mensaje de voz
        }else{
          audioControlador.instance.reproducirEfectoDeSonido(13); //13=EfectoDeSonido3 Por equivocarse al seleccionar la operacion incorrecta
        }
        
    }

    //Me permite registrar las metricas cuando se falla la respuesta
    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    //Me permite resetear la cantidad de aciertos seguidos
    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos =0;
    }


    //Me permite valir si el juego esta en modo constructor
    public void validarSiEstaEnModoConstructor()
    {
        // A missing key means player mode. A stored value other than "si" or "no" is kept as read,
        // and it blocks scoring because only "no" is checked.
        if(PlayerPrefs.HasKey("juego_en_modo_constructor"))//Si existe la clave el juego_en_modo_constructor
        {
            this.juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor"); //recupero la clave juego_en_modo_constructor

        if(this.juegoEnModoConstructor == "si")
            {
                this.juegoEnModoConstructor = "si";
            }else if(this.juegoEnModoConstructor == "no")
            {
                this.juegoEnModoConstructor = "no"; //Juego en modo jugador
            }
        }else{//Si no existe la clave el juego_en_modo_constructor
             this.juegoEnModoConstructor = "no"; //Juego en modo jugador
        }
    }

        //Me permite marcar las operaciones realizadas.
    public void marcarOperacionRealizada()
    {
        // Multipliers outside 0 to 9 hit default and mark nothing.
        switch(nivelControlador.instance.multiplicador)
        {
            default:
            break;
            case 0:
            nivelControlador.instance.multiplicoPor0 = true; //Estado: Operacion por cero realizadas
            controlColliderPor0.instance.activacionDelColliderX0(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 1:
            nivelControlador.instance.multiplicoPor1 = true; //Estado: Operacion por uno realizada
            controlColliderPor1.instance.activacionDelColliderX1(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 2:
            nivelControlador.instance.multiplicoPor2 = true; //Estado: Operacion por dos realizada
            controlColliderPor2.instance.activacionDelColliderX2(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 3:
            nivelControlador.instance.multiplicoPor3 = true; //Estado: Operacion por tres realizada
            controlColliderPor3.instance.activacionDelColliderX3(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 4:
            nivelControlador.instance.multiplicoPor4 = true; //Estado: Operacion por cuatro realizada
            controlColliderPor4.instance.activacionDelColliderX4(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 5:
            nivelControlador.instance.multiplicoPor5 = true; //Estado: Operacion por cinco realizada
            controlColliderPor5.instance.activacionDelColliderX5(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 6:
            nivelControlador.instance.multiplicoPor6 = true; //Estado: Operacion por seis realizada
            controlColliderPor6.instance.activacionDelColliderX6(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 7:
            nivelControlador.instance.multiplicoPor7 = true; //Estado: Operacion por siete realizada
            controlColliderPor7.instance.activacionDelColliderX7(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 8:
            nivelControlador.instance.multiplicoPor8 = true; //Estado: Operacion por ocho realizada
            controlColliderPor8.instance.activacionDelColliderX8(); //Me permite activar el gameobject asociado al trigger.
            break;
            case 9:
            // Case 9 sets no flag of its own. It is the only place the level-end check runs, so
            // the level can end only when the x9 operation is answered after 0 to 8 are all
            // marked.
            controlColliderPor9.instance.activacionDelColliderX9(); //Me permite activar el gameobject asociado al trigger.
            validarFinalizacionDelNivel(); //Me permite validar la finalizacion del nivel
            break;
        }
    }

    //Me permite validar la finalizacion del nivel
    private void validarFinalizacionDelNivel()
    {
        // All nine flags for 0 to 8 must be true. The x9 step itself is the trigger, not a
        // required flag.
        if (nivelControlador.instance.multiplicoPor0 && nivelControlador.instance.multiplicoPor1 && nivelControlador.instance.multiplicoPor2 && nivelControlador.instance.multiplicoPor3 &&  nivelControlador.instance.multiplicoPor4 &&  nivelControlador.instance.multiplicoPor5 && nivelControlador.instance.multiplicoPor6 && nivelControlador.instance.multiplicoPor7 && nivelControlador.instance.multiplicoPor8)
        {
            nivelControlador.instance.terminarNivel();
        }
    }
}
