/*
 * Moves a platform around a looped list of waypoints at a fixed speed, unless a saved builder-mode
 * setting pauses it. Start reads that setting from PlayerPrefs once, and Update then steps toward
 * the current waypoint and advances the index on arrival.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class plataformaMovil : MonoBehaviour
{
    public Transform[] puntosMovimientoPlataforma;

    public float velocidadMovinmiento;

    /// <summary>
    /// Index into puntosMovimientoPlataforma; it must start within the array bounds.
    /// </summary>
    public int puntoActual;

    public Transform plataforma;

    public string juegoEnModoConstructor = "no";
    void Start()
    {
        validarSiEstaEnModoConstructor();
    }
    void Update()
    {
        if (juegoEnModoConstructor == "no")
        {
            // MoveTowards moves at most speed times deltaTime per frame and never overshoots the
            // target.
            plataforma.position = Vector3.MoveTowards(plataforma.position, puntosMovimientoPlataforma[puntoActual].position, velocidadMovinmiento * Time.deltaTime);

            if (Vector3.Distance(plataforma.position, puntosMovimientoPlataforma[puntoActual].position) < 0.05f)
            {
                puntoActual++;

                // Wraps to the first point, so with three points the order is 0, 1, 2, 0 and so
                // on.
                if (puntoActual >= puntosMovimientoPlataforma.Length)
                {
                    puntoActual = 0;
                }
            }
        }
       
    }


    /// <summary>
    /// A stored value other than "si" or "no" is kept as is, and because Update only moves on "no",
    /// it also pauses the platform.
    /// </summary>
    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else
            {
                if (juegoEnModoConstructor == "no")
                {
                    juegoEnModoConstructor = "no";
                }
            }

        }
        else
        {
            juegoEnModoConstructor = "no";
        }

    }
}
