using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// One of three answer options. When the player touches it, it checks valorAsignado2 against the
/// current product and updates the shared state in nivelControlador.
/// </summary>
public class resultado45_opc2 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several objects carry this component, the one that wakes last is the one
    /// referenced.
    /// </summary>
    public static resultado45_opc2 instance;

    public GameObject elementoPadre;
    /// <summary>
    /// Start overwrites this from PlayerPrefs. Only the exact value "no" lets collisions count.
    /// </summary>
    public string juegoEnModoConstructor = "no"; //este atributo sirve para cuando me encuentre en modo juego y no en modo constructor
    public int valorAsignado2;

    void Awake()
    {
        //singleton GameObject, inicio
        instance = this;
        //singleton GameObject, fin
    }

    // Start is called before the first frame update
    void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other) //metodo Unity, inicio
    {
        //registrar en la bitacora que el jugador choco con el valor numerico
        if (juegoEnModoConstructor == "no")
        {
            // Any collider without the "jugador" tag is ignored.
            if (other.tag == "jugador")
            {
                // Read at the moment of contact. For example, multiplicando 5 and multiplicador 4
                // give 20, and only an exact match counts as correct.
                int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador; //contiene el valor numerico que es la respuesta correcta de la multiplicacion
                if (valorAsignado2 == respuestaCorrecta) //respuesta CORRECTA
                {
                    aumentarPuntos();
                    mostrarEfectoPorAcierto();
                    registrarMetricasPorAciertos();
                    siguienteOperacion();
                    aumentarCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarIconoDeAcierto();
                }
                else //respuesta INCORRECTA
                {
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                    // Receives the wrong value the player chose, not the correct one.
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
                    restarPuntos();
                    restarVidasJugador();
                    mostrarEfectoPorFalla();
                    registrarMetricasPorFalla();
                    resetearCantidadAciertosSeguidos();
                    nivelControlador.instance.mostrarPanelRespuestaErrada();
                }

                // Runs after both a hit and a miss.
                validarFinalizacionDelNivel(); //valida si el nivel ha finalizado por iteraciones
            }
        }
    } //metodo Unity, fin

    void aumentarPuntos() //metodo privado, inicio
    {
        // Each correct answer adds 50 coins.
        nivelControlador.instance.monedasRecolectadas += 50;
        uiControlador.instance.actualizarContadorMonedasUI(); //actualizo el contador de monedas en la UI
    } //metodo privado, fin

    //efectos visuales cuando se acierta una multiplicacion
    void mostrarEfectoPorAcierto() //metodo privado, inicio
    {
        // Hides the option first. The flash still spawns at this object's position and rotation
        // and is removed after 0.55 s.
        elementoPadre.SetActive(false);

        GameObject destelloAciertoInstancia = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(destelloAciertoInstancia, 0.55f);

        audioControlador.instance.reproducirEfectoDeSonido(14); //reproduzco los efectos de sonido por acierto

    } //metodo privado, fin

    //colecciono metricas para la bitacora por cada acierto
    void registrarMetricasPorAciertos() //metodo privado, inicio
    {
        nivelControlador.instance.aciertos++;
    } //metodo privado, fin

    void siguienteOperacion() //metodo privado, inicio
    {
        nivelControlador.instance.mostrarSiguienteOperacion(); //mostrar al jugador la siguiente operacion matematica
        uiControlador.instance.actualizarOperacionMatematicaUI();
    } //metodo privado, fin

    void aumentarCantidadAciertosSeguidos() //metodo privado, inicio
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;
        // Only streaks of exactly 4, 7 and 9 set the praise flag. Other counts leave it untouched,
        // and past 9 it is not set again until a miss resets the streak to 0.
        switch(nivelControlador.instance.cantidadAciertosSeguidos) {
            case 4: //por 4 aciertos seguidos
                //crear texto con elogio
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;

            case 7: //por 7 aciertos seguidos
                //crear texto con elogio
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;

            case 9: //por 9 aciertos seguidos
                //crear texto con elogio
                nivelControlador.instance.mostrarTextoDeMotivacion = true;
                break;
        } //switch

    } //metodo privado, fin

    void restarPuntos() //metodo privado, inicio
    {
        // Coins never go below zero: 25 becomes 15, and 7 becomes 0.
        if (nivelControlador.instance.monedasRecolectadas >= 10)
        {
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI(); //actualizo el contador de monedas en la UI
    } //metodo privado, fin

    void restarVidasJugador() //metodo privado, inicio
    {
        jugadorControlVidas.instance.restarVidasAlJugador();
    } //metodo privado, fin

    //efectos visuales como explosiones cuando se falla una multiplicacion
    void mostrarEfectoPorFalla() //metodo privado, inicio
    {
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador; //contiene el valor numerico que es la respuesta correcta de la multiplicacion
        if (valorAsignado2 == respuestaCorrecta)
        {
            //este codigo solo se ejecuta cuando caigo en la respuesta correcta pero me han quitado uno de sus numeros a lo largo de las respuestas erradas que estan coleccionando que eran incorrectas
            elementoPadre.SetActive(false);
        }

        GameObject explosion2Instancia = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion lasts 0.27 s, shorter than the 0.55 s flash on a hit.
        Destroy(explosion2Instancia, 0.27f);

        //audio
        audioControlador.instance.reproducirEfectoDeSonido(13); //reproduzco los efectos de sonido por fallo

    } //metodo privado, fin

    //colecciono metricas para la bitacora por cada fallo
    void registrarMetricasPorFalla() //metodo privado, inicio
    {
        nivelControlador.instance.errores++;
    } //metodo privado, fin

    void resetearCantidadAciertosSeguidos() //metodo privado, inicio
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    } //metodo privado, fin

    void validarFinalizacionDelNivel() //metodo privado, inicio
    {
        // The level is ended from here only in the scene named "tablaDel5". In any other scene
        // this call does nothing.
        if (SceneManager.GetActiveScene().name == "tablaDel5") {
            nivelControlador.instance.terminarNivel();
        }
    } //metodo privado, fin

    public void validarSiEstaEnModoConstructor() //metodo publico, inicio
    {
        // A missing key means "no". A stored value other than "si" or "no" is kept as it is, and
        // since only "no" is scored, it also blocks scoring.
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
            juegoEnModoConstructor = "no";
        }
    } //metodo publico, fin

} //class
