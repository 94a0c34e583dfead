using UnityEngine;

/// <summary>
/// Second answer option for the same operation. It holds valorAsignado2 and uses the same rules as
/// the first option.
/// </summary>
public class resultado9_opc2 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. With several copies in the scene, the last one to wake is the one referenced
    /// here.
    /// </summary>
    public static resultado9_opc2 instance;
    public GameObject elementoPadre;
    public int valorAsignado2;
    
    public string juegoEnModoConstructor = "no";//guardamos si el jugador a decidido jugar este juego en modo constructor

    private void Awake()
    {


        instance = this;
    }//Fin del metodo awake

    private void Start()
    {

        validarSiEstaEnModoConstructor();

    }//Fin del metodo Start






    private void OnTriggerEnter2D(Collider2D other)
    {


        // Collisions count only when the stored mode is exactly "no". Any other text disables this
        // option.
        if (juegoEnModoConstructor == "no") //Solo si estamos en modo jugador puede haber colisiones, si estamos en modo constructor no
        {

            if (other.tag == "jugador")
            {

                //comprobamos si la respuesta es correcta o no 
                int operacionparapruebas = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
                // The product is taken at contact time. For example, 9 × 6 = 54 means only the
                // option holding 54 is the right one.
                if (valorAsignado2 == operacionparapruebas)
                {
                    //si fue corecta
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    // Advances multiplicador (capped at 9) and redraws the operation, so a later
                    // contact is judged against the next product.
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();


                    //Mostrar el icono correspondiente (en este caso de acierto)
                    nivelControlador.instance.mostrarIconoDeAcierto();

                }//Fin del if que comprueba si la respuesta es correcta

                else
                {
                   
                    //si fallo
                    nivelControlador.instance.mostrarPanelRespuestaErrada();

                    // The error panel is shown first so it still shows the missed operation. The
                    // repeated call further down does nothing because the panel is already active.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);

                    
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();

                }//Fin del else, si la respuesta es incorrecta

            }//Fin de if que verifica que tenga tag "jugador"

        }//Fin del if que valida que el juego no esta en modo constructor

    }//Fin de colision



    /// <summary>
    /// A correct answer adds 50 coins and refreshes the counter right away.
    /// </summary>
    private void aumentarPuntos()
    {
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI();


    }//fin del metodo aumentarPuntos

    private void mostrarEfectoPorAcierto()
    {

        // The element is hidden so this option cannot be collected again.
        elementoPadre.SetActive(false);

        GameObject explosioninstantiate1 = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(explosioninstantiate1, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14);

    }//FIn del metodo mostrar efecto por acierto
    

    private void registrarMetricasPorAciertos()
    {

        nivelControlador.instance.aciertos++;

    }//Fin del metodo  registrarMetricasPorAciertos



    private void siguienteOperacion()
    {


        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();

    }//Fin del metodo siguienteOperacion





    private void aumentarCantidadAciertosSeguidos()
    {

        //Mostramos mensajes de animo en caso de cantidad de aciertos seguidos
        nivelControlador.instance.cantidadAciertosSeguidos = nivelControlador.instance.cantidadAciertosSeguidos + 1;

        // The values 4, 7 and 9 must stay in step with nivelControlador.Update. A flag raised at
        // any other count is never consumed.
        switch (nivelControlador.instance.cantidadAciertosSeguidos)
        {
            case 4: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
            case 7: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
            case 9: nivelControlador.instance.mostrarTextoDeMotivacion = true; break;
        }

    }//FIn del metodo aumentarCantidadAciertosSeguidos






    /// <summary>
    /// Subtracts 10 coins per error, clamped at 0. For example, 40 goes to 30 and 6 goes to 0.
    /// </summary>
    private void restarPuntos()
    {

        //restamos la puntuacion si es mayor o igual a 10 puntos
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas -= 10;
        }//Fin del if que verifica que las monedas sean mayores o iguales a 10


        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

        uiControlador.instance.actualizarContadorMonedasUI();



    }//Fin del metodo restarPuntos




    private void restarVidasJugador()
    {

        jugadorControlVidas.instance.restarVidasAlJugador();


    }//Fin del metodo restarVidasJugador




    private void mostrarEfectoPorFalla()
    {

        //si la respuesta es la correcta ocultamos el elemento
        int operacionparapruebas = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if (valorAsignado2 == operacionparapruebas)
        {

            elementoPadre.SetActive(false);
        }//Fin del if que comprueba si se selecciono bien o sino


        GameObject explosioninstantiate2 = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy(explosioninstantiate2, 0.27f);

        audioControlador.instance.reproducirEfectoDeSonido(13);



    }//Fin del metodo mostrarEfectoPorFalla



    private void registrarMetricasPorFalla()
    {

        nivelControlador.instance.errores++;


    }//Fin del metodo resgistrarMetricasPorFalla



    /// <summary>
    /// Any error resets the streak, so counting restarts from 1 on the next correct answer.
    /// </summary>
    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;


    }//Fin del metodo resetearCantidadAciertosSeguidos


    /// <summary>
    /// Called from Start. Values other than "si" or "no" are stored as read, and only "no" lets the
    /// trigger react.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {

        //Obtenemos los datos de las variables guardadas para el modo constructor
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {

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
            //si no hay datos sobre esta variable dejamos que se juegue en modo nativo
            juegoEnModoConstructor = "no";

        }


    }//fin del metodo validarSiEstaEnModoConstructor

}//Fin de la clase resultado9_opc2
