using UnityEngine;
using UnityEngine.SceneManagement;

public class resultado10_opc2 : MonoBehaviour {
    public static resultado10_opc2 instance;
    public GameObject elementoPadre;
    public int valorAsignado2;
    public string juegoEnModoConstructor = "no";

    private void Awake () {
        // Each Awake overwrites the static reference. With several copies of this script in a
        // scene, only the last one to wake is reachable through instance.
        instance = this;
    }

    // Start is called before the first frame update
    void Start () {
        validarSiEstaEnModoConstructor ();
    }

    private void OnTriggerEnter2D (Collider2D other) {
        // Any stored value other than "no" ignores every trigger. A mode string outside "si" and
        // "no" also disables answering.
        if (juegoEnModoConstructor == "no") {
            if (other.tag == "jugador") {
                // Obtener producto a comparar con los resultados
                int producto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

                // valorAsignado2 is checked against the product read at the moment of contact,
                // before siguienteOperacion is called.
                if (valorAsignado2 == producto) {
                    // RESPUESTA CORRECTA
                    // 1. Aumentar puntos al jugador
                    aumentarPuntos ();
                    // 2. Mostrar Efecto de Explosion por respuesta Correcta
                    mostrarEfectoPorAcierto ();
                    // 3. Registrar metricas del acierto
                    registrarMetricasPorAciertos ();
                    // 4. Crear siguiente operacion para el jugador
                    siguienteOperacion ();
                    // Aumentar aciertos seguidos y mostrar variable correspondiente
                    aumentarCantidadAciertosSeguidos ();
                    // Mostrar un ícono por respuesta correcta
                    nivelControlador.instance.mostrarIconoDeAcierto ();
                } else {
                    // RESPUESTA INCORRECTA
                    // 1. Elimlinar respuesta
                    nivelControlador.instance.mostrarPanelRespuestaErrada ();
                    eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError (valorAsignado2);
                    // 2. Restar monedas al jugador
                    restarPuntos ();
                    // 3. Restar vidas al jugador
                    restarVidasJugador ();
                    // 4. Mostrar efectos
                    mostrarEfectoPorFalla ();
                    // 5. Registrar metricas del error
                    registrarMetricasPorFalla ();
                    // Resetear cantidad de aciertos seguidos
                    resetearCantidadAciertosSeguidos ();

                    // Mostrar el panel por respuesta errada
                    nivelControlador.instance.mostrarPanelRespuestaErrada ();
                }
            }
        }
    }

    // Metodo para aumentar las monedas recolectadas en el nivel actual
    void aumentarPuntos () {
        // Each correct answer adds 50 with no upper limit. Three correct answers add 150.
        nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas + 50;

        // Mostrar en la ui la cantidad de monedas recolectadas
        uiControlador.instance.actualizarContadorMonedasUI ();
    }

    /// <summary>
    /// Hiding elementoPadre, which holds the collider, keeps the player from triggering this answer
    /// again while the flash plays.
    /// </summary>
    void mostrarEfectoPorAcierto () {
        // Desactivar elemento padre que contiene el coillider y su hijo que muestar el destello
        elementoPadre.SetActive (false);

        // Mostrar efecto de destello con duracion 0.55
        GameObject destellarEfectoPrefap;
        // The flash is created without a parent, so hiding elementoPadre does not hide it. It is
        // removed after 0.55 seconds.
        destellarEfectoPrefap = Instantiate (imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
        Destroy (destellarEfectoPrefap, 0.55f);

        // Reproducir efecto de sonido
        audioControlador.instance.reproducirEfectoDeSonido (14);
    }

    // Metodo para registrar métricas de aciertos
    void registrarMetricasPorAciertos () {
        // Registrar aciertos del jugador
        nivelControlador.instance.aciertos++;
    }

    void aumentarCantidadAciertosSeguidos () {
        nivelControlador.instance.cantidadAciertosSeguidos++;

        // Mostrar texto de motivacion segun los aciertos seguidos
        switch (nivelControlador.instance.cantidadAciertosSeguidos) {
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

    void siguienteOperacion () {
        // Asignar los valores de las variables correspondiente a la siguiente operacion
        nivelControlador.instance.mostrarSiguienteOperacion ();

        // Mostrar en la ui la siguiente operacion
        uiControlador.instance.actualizarOperacionMatematicaUI ();
    }

    void restarPuntos () {
        // Coins never go below zero. 25 becomes 15, but 7 becomes 0 instead of -3.
        if (nivelControlador.instance.monedasRecolectadas >= 10) {
            nivelControlador.instance.monedasRecolectadas = nivelControlador.instance.monedasRecolectadas - 10;
        } else {
            nivelControlador.instance.monedasRecolectadas = 0;
        }

        // Mostrar en la ui la cantidad de monedas recolectadas
        uiControlador.instance.actualizarContadorMonedasUI ();
    }

    void restarVidasJugador () {
        jugadorControlVidas.instance.restarVidasAlJugador ();
    }

    void mostrarEfectoPorFalla () {
        // Obtener producto a comparar con los resultados
        int producto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // Controlar que al eliminar la respuesta correcta no se desactiven los efectos de explision ni destello y se desactiven los efectos de sonido
        if (valorAsignado2 == producto) {
            // Desactivar elemento padre que contiene el coillider y su hijo que muestar el destello
            elementoPadre.SetActive (false);
        }

        // Mostrar efecto de emergia roja con duracion 0.27
        GameObject efecto2Prefap;
        efecto2Prefap = Instantiate (imagenResultados.instance.explosion2, transform.position, transform.rotation);
        Destroy (efecto2Prefap, 0.27f);

        // Evaluar el nivel en el que se juega
        if (SceneManager.GetActiveScene ().name == "tablaDel2") {
            // Reproducir efecto de sonido
            audioControlador.instance.reproducirEfectoDeSonido (22);
        } else {
            // Reproducir efecto de sonido
            audioControlador.instance.reproducirEfectoDeSonido (13);
        }
    }

    // Metodo para registrar métricas de errores
    void registrarMetricasPorFalla () {
        // Registrar errores del jugador
        nivelControlador.instance.errores++;
    }

    // Metodo para resetear los aciertos seguidos cuando el juegador falla
    void resetearCantidadAciertosSeguidos () {
        // One miss drops the streak to 0, so four more correct answers are needed before the flag
        // is raised again.
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }


    // Metodos para determinar si el juego es controlado en el modo constructor
    public void validarSiEstaEnModoConstructor () {
        // Without a stored key the mode is "no", so triggers are active. A stored value is kept
        // exactly as read.
        if (PlayerPrefs.HasKey ("juego_en_modo_constructor")) {
            juegoEnModoConstructor = PlayerPrefs.GetString ("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si") {
                juegoEnModoConstructor = "si";
            } else if (juegoEnModoConstructor == "no") {
                juegoEnModoConstructor = "no";
            }
        } else {
            juegoEnModoConstructor = "no";
        }
    }
}
