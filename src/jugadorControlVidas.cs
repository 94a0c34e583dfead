using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tracks lives, the blinking immunity window after a survivable hit, and the death and respawn
/// sequence.
/// </summary>
public class jugadorControlVidas : MonoBehaviour
{
    public static jugadorControlVidas instance;
    public int vidasActuales;
    public int vidasMaximas;
    public float tiempoInmune; // este campo contiene los segundos que estara inmune el jugador luego de recibir danio
    private float contadortiempoInmune;
    bool jugadorMuriendo;

    public GameObject particulasMuereJugador; // este campo representa las particulas que apareceran cuando el jugador realmente muera.

    void Awake()
    {
        instance = this;

    }


    void Start()
    {

        // The saved value is used as is and is not compared with vidasMaximas.
        if (PlayerPrefs.HasKey("vidas"))
        {
            vidasActuales = PlayerPrefs.GetInt("vidas");

            uiControlador.instance.actualizarContadorVidasUI();
        }
        else
        {
            vidasActuales = vidasMaximas;

            uiControlador.instance.actualizarContadorVidasUI();
        }
    }

    // Update is called once per frame
    void Update()
    {
        conteoTiempoInmunidad();
    }

    /// <summary>
    /// este metodo sirve para activar y desactivar las partres del jugador en c/s cuando el jugador es herido
    /// para lograrlo se utiliza un contador descendente que se actualiza con segundos
    /// </summary>
    void conteoTiempoInmunidad()
    {
        if (contadortiempoInmune > 0)
        {
            contadortiempoInmune -= Time.deltaTime;

            for (int i = 0; i < jugadorControlador.instance.partesDelJugador.Length; i++)
            {
                // el primer if es el encargado de desaparecer el robot en c/s
                if (Mathf.Floor(contadortiempoInmune * 5) % 2 == 0)
                {
                    jugadorControlador.instance.partesDelJugador[i].SetActive(true);
                }
                else
                {
                    jugadorControlador.instance.partesDelJugador[i].SetActive(false);

                }

                // si el jugador muere y vuelve a aparecer el verlo debe activarse a la primera
                if (contadortiempoInmune <= 0)
                {

                    jugadorControlador.instance.partesDelJugador[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// este metodo se enarga de controlar de forma global en el juego el quitarle o no una vida al jugador cuando este recibe golpes de monstruos o esta en una zona peligrosa
    /// </summary>
    public void restarVidasAlJugador()
    {
        // Hits are ignored during immunity and while dying, so one death cannot subtract lives
        // twice.
        if (contadortiempoInmune <= 0 && !jugadorMuriendo)
        {

            vidasActuales--;

            audioControlador.instance.reproducirEfectoDeSonido(9);

            // A lethal hit starts no immunity. jugadorMuriendo alone blocks further hits until the
            // respawn.
            if (vidasActuales <= 0)
            {
                vidasActuales = 0; // para nunca bajar a valores menores de cero

                audioControlador.instance.reproducirEfectoDeSonido(8);

                uiControlador.instance.textoGameOver.SetActive(true);

                Instantiate(particulasMuereJugador, jugadorControlador.instance.transform.position + new Vector3(0f, 1f, 0f), jugadorControlador.instance.transform.rotation);

                jugadorMuriendo = true;
                StartCoroutine(esperarUnTiempo(3)); // esta funcion incorpora espera para simular que el personaje es comido y continuar despues del tiempo informativo

            }
            else
            {
                contadortiempoInmune = tiempoInmune; // se actualizar el valor de los segundos que estara inmune y con esto se activa la condicion anterior que le da animacion de danio al jugador cunado es herido pero no muere.
                jugadorControlador.instance.rebotarJugadorPorHerida();
            }

            uiControlador.instance.actualizarContadorVidasUI();
        }

    }


    /// <summary>
    /// este es un metodo que retorna los segunddos que estara quieto el jugador este metodo se utilizara despues de que el jugador muera y antes de que aparezca nuevamente
    /// si no se ejecuta esto el jugador quedaria en la posicion que estaba antes de morir y justo despues seria reubicado en la posicion de reaparecer.
    /// </summary>
    /// <param name="segundos">este campo representa cuantos segundos quedara quiieto el personaje antes de aparecer nuevamente </param>
    /// <returns></returns>
    IEnumerator esperarUnTiempo(float segundos)
    {

        // Only the first part is hidden during the wait.
        jugadorControlador.instance.partesDelJugador[0].SetActive(false);
        yield return new WaitForSeconds(segundos);
        jugadorControlador.instance.partesDelJugador[0].SetActive(true);


        //esto es un metodo publico de la clase nivelControlador.cs que dentro de esa clase se encuentra identificado por la palabra instance
        nivelControlador.instance.reaparecerJugador(); //esta instruccion hace que el jugador reaparezca despues de x segundos
        // Cleared only after reaparecerJugador, so hits during the wait never count.
        jugadorMuriendo = false;

    }

    public void aumentarVidasAlJugador()
    {
        // There is no cap against vidasMaximas here.
        vidasActuales++;
        uiControlador.instance.actualizarContadorVidasUI(); // ajustamos el ui
    }
}
