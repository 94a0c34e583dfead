using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One answer option for a multiplication question. When the player touches it, valorAsignado3 is
/// checked against the current product, and a reward or a penalty is applied.
/// </summary>
public class resultado81_opc3 : MonoBehaviour
{
    //singleton
    public static resultado81_opc3 instance;

    //variables
    public GameObject elementoPadre;
    /// <summary>
    /// This is the number the option shows. It is compared against multiplicando * multiplicador
    /// only at the moment of contact.
    /// </summary>
    public int valorAsignado3;


    //asignamos el singleton
    void Awake(){

        // Each Awake overwrites the static reference. With several copies in a scene, only the
        // last one awakened is reachable through instance.
        instance = this;

    }//fin del metodo


    /// <summary>
    /// The mode is read once here, so later changes to the stored key are not seen by this object.
    /// </summary>
    void Start()
    {
        
        //validamos si estamos en modo constructor de juegos
        validarSiEstaEnModoConstructor();

    }//fin del metodo



    /// <summary>
    /// Nothing happens unless the mode is exactly "no" and the other collider is tagged "jugador".
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        //validamos si estamos en modo constructor de juegos
        if (juegoEnModoConstructor == "no")
        {

            if (other.tag == "jugador")
            {

                //obtenemos la respuesta correcta de la operacion matematica
                int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                // The product is read at touch time, so it matches the operation on screen. For
                // example, 8 x 3 gives 24.
                if (valorAsignado3 == respuestaCorrecta)
                {

                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    // respuestaCorrecta was taken before this call, so moving to the next
                    // operation does not change the current check.
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();


                }
                else
                {

                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // This receives the wrong value the player chose, not the correct product.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado3);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();

                }//fin del if y else



                //validamos las operaciones del nivel
                validarFinalizacionDelNivel();

            }


        }


    }//fin del metodo





    void aumentarPuntos()
    {

        //aumentamos puntos por acierto
        nivelControlador.instance.monedasRecolectadas = (nivelControlador.instance.monedasRecolectadas + 50);
        uiControlador.instance.actualizarContadorMonedasUI();


    }//fin del metodo






    void mostrarEfectoPorAcierto()
    {

        //ocultamos la imagen del resultado
        elementoPadre.SetActive(false);

        //mostramos el efecto de particulas y destruimos el objeto
        GameObject instanciaDeEfecto = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        // The effect copy removes itself after 0.55 seconds.
        Destroy(instanciaDeEfecto, 0.55f);

        //mostramos el audio de acierto
        audioControlador.instance.reproducirEfectoDeSonido(14);


    }//fin del metodo





    void registrarMetricasPorAciertos()
    {

        //registramos metrica por aciertos
        nivelControlador.instance.aciertos++;


    }//fin del metodo






    void siguienteOperacion()
    {

        //siguiente operacion
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();


    }//fin del metodo








    void aumentarCantidadAciertosSeguidos()
    {

        //sumamos la cantidad de aciertos seguidos
        nivelControlador.instance.cantidadAciertosSeguidos += 1;

        //validamos la cantidad de aciertos seguidos
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {

            // The flag is raised only at streaks of 4, 7 and 9. It is not cleared here, and
            // streaks of 10 or more raise nothing.
            case 4: //cuando es 4

                nivelControlador.instance.mostrarTextoDeMotivacion = true;


                break;

            case 7: //cuando es 7

                nivelControlador.instance.mostrarTextoDeMotivacion = true;

                break;

            case 9: //cuando es 9

                nivelControlador.instance.mostrarTextoDeMotivacion = true;

                break;

        }//fin del swicth


    }//fin del metodo






    /// <summary>
    /// Coins drop by 10 but never below zero. For example, 25 becomes 15 and 7 becomes 0.
    /// </summary>
    void restarPuntos()
    {

        //restamos puntos por error
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {

            nivelControlador.instance.monedasRecolectadas = (nivelControlador.instance.monedasRecolectadas - 10);

        }
        else
        {

            nivelControlador.instance.monedasRecolectadas = 0;

        }//fin del if else

        uiControlador.instance.actualizarContadorMonedasUI();


    }//fin del metodo





    void restarVidasJugador()
    {

        //restamos vidas al jugador
        jugadorControlVidas.instance.restarVidasAlJugador();


    }//fin del metodo





    void mostrarEfectoPorFalla()
    {

        //obtenemos la respuesta correcta de la operacion matematica
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        //validamos y ocultamos el panel de resultado
        if (valorAsignado3 == respuestaCorrecta)
        {

            //ocultamos la imagen del resultado
            elementoPadre.SetActive(false);

        }//fin del if


        //mostramos el efecto de particulas y destruimos el objeto
        GameObject instanciaDeEfecto = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The failure effect copy removes itself after 0.27 seconds.
        Destroy(instanciaDeEfecto, 0.27f);

        //mostramos el audio de falla
        audioControlador.instance.reproducirEfectoDeSonido(13);


    }//fin del metodo







    void registrarMetricasPorFalla()
    {

        //registramos metrica por fallas
        nivelControlador.instance.errores++;


    }//fin del metodo






    void resetearCantidadAciertosSeguidos()
    {

        //reseteamos la cantidad de aciertos seguidos
        nivelControlador.instance.cantidadAciertosSeguidos = 0;


    }//fin del metodo






    /// <summary>
    /// This runs after both right and wrong answers, so in the scene named "tablaDel9" any touch by
    /// the player ends the level.
    /// </summary>
    void validarFinalizacionDelNivel()
    {

        //validamos si es la ultima operacion para ganar el juego
        if (SceneManager.GetActiveScene().name == "tablaDel9")
        {

            //mostramos el panel de juego completado
            nivelControlador.instance.terminarNivel();


        }//fin del if


    }//fin del metodo







    //variable donde almacenaremos el resultado para obtener
    //si estamos o no en modo de constructor de juegos
    public string juegoEnModoConstructor = "no";


    /// <summary>
    /// Without the key the mode is "no". With the key, the stored string is kept as it is, so any
    /// value other than "no", not just "si", leaves the trigger inactive.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {

        //validamos si existe la variable en memoria
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {


            //obtenemos el valor de la variable desde memoria
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");


            //evaluamos el valor obtenido
            //para determinar si estamos en modo constructor o no
            if (juegoEnModoConstructor == "si")
            {


                //estamos en modo constructor de juegos
                juegoEnModoConstructor = "si";


            }
            else if (juegoEnModoConstructor == "no")
            {


                //no estamos en modo constructor de juegos
                juegoEnModoConstructor = "no";


            }//fin del if else


        }
        else
        {


            //si no existe esa key entonces 
            //no estamos en modo constructor
            juegoEnModoConstructor = "no";


        }//fin del if else

        
    }//fin del metodo




}//fin de la clase
