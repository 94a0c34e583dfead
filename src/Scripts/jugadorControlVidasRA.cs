/*
 * Tracks the player's lives and the short invulnerability after a hit. The starting count comes
 * from the PlayerPrefs key "vidas", or from vidasMaximas when that key is absent. Each change
 * refreshes the UI counter. A hit removes one life unless the player is immune or already dying.
 * On zero it shows game over, spawns death particles and, after 3 seconds, asks the level
 * controller to respawn; otherwise it starts the immunity timer and knocks the player back. Update
 * counts the timer down and blinks the player's parts while it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class jugadorControlVidasRA : MonoBehaviour
{
    public static jugadorControlVidasRA instance;
    public int vidasActuales;
    public int vidasMaximas;
    public float tiempoInmune;
    /// <summary>
    /// Seconds of immunity left; any value above zero blocks damage.
    /// </summary>
    float contadortiempoInmune;
    /// <summary>
    /// Set for the 3-second death delay so no further hits land before the respawn.
    /// </summary>
    bool jugadorMuriendo;

    public GameObject particulasMuereJugador;


    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

        if (PlayerPrefs.HasKey("vidas"))
        {
            vidasActuales = PlayerPrefs.GetInt("vidas");

            uiCanvasControladorRA.instance.actualizarContadorVidasUI();
        }
        else
        {
            vidasActuales = vidasMaximas;

            uiCanvasControladorRA.instance.actualizarContadorVidasUI();
        }



    }

    // Update is called once per frame
    void Update()
    {
        conteoTiempoInmunidad();

    }

    void conteoTiempoInmunidad()
    {
        if (contadortiempoInmune > 0)
        {
            contadortiempoInmune -= Time.deltaTime;
            for (int i = 0; i < jugadorControladorRA.instance.partesDelJugador.Length; i++)
            {
                // Toggles every 0.2 s: at 0.35 s left, Floor(1.75)=1 is odd, so the parts are
                // hidden; at 0.15 s, Floor(0.75)=0, so they are shown.
                if (Mathf.Floor(contadortiempoInmune * 5f) % 2 == 0)
                {
                    jugadorControladorRA.instance.partesDelJugador[i].SetActive(true);
                }
                else
                {
                    //desactivar partes del jugador 
                    jugadorControladorRA.instance.partesDelJugador[i].SetActive(false);

                }
                // Needed on the frame the timer crosses zero: at -0.1, Floor(-0.5)=-1 and -1 % 2
                // is -1 in C#, which would leave the parts hidden.
                if (contadortiempoInmune <= 0)
                {
                    jugadorControladorRA.instance.partesDelJugador[i].SetActive(true);
                }
            }
        }
    }

    public void restarVidasAlJugador()
    {

        if (contadortiempoInmune <= 0 && !jugadorMuriendo)
        {

            vidasActuales -= 1;
            audioControlador.instance.reproducirEfectoDeSonido(9);

            if (vidasActuales <= 0)
            {
                // Clamps the count so the UI never shows a negative number of lives.
                vidasActuales = 0;
                audioControlador.instance.reproducirEfectoDeSonido(8);

                uiCanvasControladorRA.instance.textoGameOver.SetActive(true);
                Instantiate(particulasMuereJugador, jugadorControladorRA.instance.transform.position + new Vector3(0, 1f, 0), jugadorControladorRA.instance.transform.rotation);
                jugadorMuriendo = true;
                // Hides part 0 for the given seconds, then respawns the player and clears the
                // dying flag.
                StartCoroutine(esperarUnTiempo(3f));

            }
            else
            {
                contadortiempoInmune = tiempoInmune;
                jugadorControladorRA.instance.rebotarJugadorPorHerida();
            }
            // Runs in both branches, so the counter reflects the loss whether or not it was fatal.
            uiCanvasControladorRA.instance.actualizarContadorVidasUI();



        }


    }
    private IEnumerator esperarUnTiempo(float segundos)
    {
        jugadorControladorRA.instance.partesDelJugador[0].SetActive(false);
        yield return new WaitForSeconds(segundos);

        jugadorControladorRA.instance.partesDelJugador[0].SetActive(true);
        nivelControladorRA.instance.reaparecerJugador();
        jugadorMuriendo = false;


    }

    public void aumentarVidasAlJugador()
    {
        // Not capped at vidasMaximas.
        vidasActuales += 1;

        uiCanvasControladorRA.instance.actualizarContadorVidasUI();
    }

}
