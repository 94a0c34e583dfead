/*
 * Serves as a trigger-driven answer tile for a multiplication game. When a collider tagged
 * "jugador" enters it and builder mode is off, it compares its own value with the product of the
 * level controller's multiplicando and multiplicador. A match adds coins, plays a sparkle and
 * sound, counts a hit, advances the operation and grows the streak. A mismatch shows the error
 * panel, removes the correct number, takes coins and a life, plays an explosion, counts an error
 * and resets the streak. Either branch then checks whether the level should end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado72_opc1 : MonoBehaviour
{
    /// <summary>
    /// Compared as text: only the exact value "no" lets the trigger act, so any other stored string
    /// turns the tile off.
    /// </summary>
    public string juegoEnModoConstructor = "no";

    /// <summary>
    /// Overwritten in Awake by every tile of this class, so it refers to whichever tile awoke last.
    /// </summary>
    public static resultado72_opc1 instance;
    /// <summary>
    /// Hidden after a correct hit, and after a miss only when this tile's value matches the
    /// product.
    /// </summary>
    public GameObject elementoPadre;
    /// <summary>
    /// The answer this tile offers; for example, 3 × 4 is correct only when this is 12.
    /// </summary>
    public int valorAsignado1;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        //verificar si se esta en modo constructor
        validarSiEstaEnModoConstructor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
            if (juegoEnModoConstructor == "no")
            {
                // Colliders with other tags are ignored entirely, including the level-end check.
                if (other.tag == "jugador")
                {
                    //obtener el multiplicando
                    int valorMultiplicando = nivelControlador.instance.multiplicando;

                    //obtener el multiplicador
                    int valorMultiplicador = nivelControlador.instance.multiplicador;

                    //calcular la multiplicacion
                    int valorDeLaRespuesta = valorMultiplicando * valorMultiplicador;

                    //acertar o fallar
                    if (valorAsignado1 == valorDeLaRespuesta)
                    {
                        //aumentar puntos
                        aumentarPuntos();

                        //mostrar efecto por acierto
                        mostrarEfectoPorAcierto();

                        //registrar metricas
                        registrarMetricasPorAciertos();

                        //calcular siguiente operacion
                        siguienteOperacion();

                        //aumentar sistema motivacional por aciertos consecutivos
                        aumentarCantidadAciertosSeguidos();

                        //mostrar icono de acierto
                        nivelControlador.instance.mostrarIconoDeAcierto();
                    }
                    else
                    {
                        //mostrar operacion correcta
                        nivelControlador.instance.mostrarPanelRespuestaErrada();

                        //eliminar respuesta correcta
                        eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

                        //restarPuntos
                        restarPuntos();

                        //restarVidasJugador
                        restarVidasJugador();

                        //mostrar efecto por falla
                        mostrarEfectoPorFalla();

                        //registrar metricas
                        registrarMetricasPorFalla();

                        //reiciar sistema motivacional
                        resetearCantidadAciertosSeguidos();

                        //mostrar operacion correcta
                        nivelControlador.instance.mostrarPanelRespuestaErrada();
                    }

                    //validad finalizacion del nivel
                    validarFinalizacionDelNivel();
                }
            }       
    }//fin del metodo OnTriggerEnter2D     

//-------------------------------------------------------------------------------
    private void aumentarPuntos()
    {
        // Each correct answer adds a flat 50 coins, and the UI counter is refreshed after the
        // total changes.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void mostrarEfectoPorAcierto()
    {
        //mostrar efecto
        elementoPadre.SetActive(false);
        GameObject objetoParticula;
        // Spawns the shared sparkle at the tile's position and destroys it after 0.55 s so copies
        // don't pile up.
        objetoParticula = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy(objetoParticula, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14); //sonido de registrar puntos
    }

    private void registrarMetricasPorAciertos()
    {
        nivelControlador.instance.aciertos++;
    }

    private void siguienteOperacion()
    {
        // The controller moves to the next operation before the UI is redrawn, so the display
        // shows the new factors.
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }

    private void aumentarCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // Only streak counts of exactly 4, 7 and 9 raise the motivation flag; a 5th or 10th hit in
        // a row leaves it unchanged, and nothing here clears it.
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

    private void restarPuntos()
    {
        //restar puntos
        if(nivelControlador.instance.monedasRecolectadas >= 10)
        {
            // The floor is zero: with 7 coins a miss leaves 0 rather than -3.
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        }
        else
        {
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        
        uiControlador.instance.actualizarContadorMonedasUI();
    }

    private void restarVidasJugador()
    {
        //restar vida
        jugadorControlVidas.instance.restarVidasAlJugador();
    }

    private void mostrarEfectoPorFalla()
    {
        //calcular la multiplicacion
            //obtener el multiplicando
            int valorMultiplicando = nivelControlador.instance.multiplicando;

            //obtener el multiplicador
            int valorMultiplicador = nivelControlador.instance.multiplicador;

            //calcular la multiplicacion
            int valorDeLaRespuesta = valorMultiplicando * valorMultiplicador;

        // Recomputes the product; when this tile's value differs from it, the tile stays visible
        // and only the explosion and sound play.
        if(valorAsignado1 == valorDeLaRespuesta)
        {
            //mostrar efecto
            elementoPadre.SetActive(false);
        }
        
        GameObject objetoParticula;
        objetoParticula = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);
        // The explosion lives 0.27 s, shorter than the 0.55 s sparkle.
        Destroy(objetoParticula, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13); //sonido de registrar puntaje
    }

    private void registrarMetricasPorFalla()
    {
        nivelControlador.instance.errores++;
    }

    private void resetearCantidadAciertosSeguidos()
    {
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }

    private void validarFinalizacionDelNivel()
    {
        // Only in the scene named "tablaDel8" does each answer call terminarNivel; other scenes
        // never end the level here.
        if (SceneManager.GetActiveScene().name == "tablaDel8")
        {
            nivelControlador.instance.terminarNivel();
        }
    }

    public void validarSiEstaEnModoConstructor()
    {
        // With no stored key the mode falls back to "no", so the tile stays active.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor") == true)
        {
            //obtener el modo del juego
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            // A stored value other than "si" or "no" is kept as read, and because the trigger
            // checks only for "no", such a value disables it.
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
    }//fin de metodo validarSiEstaEnModoConstructor
}
