using UnityEngine;

/// <summary>
/// Controla los sonidos de los menús (clic de los botones) y su música de fondo.
/// Respeta la configuración del jugador: "estado_sonidos" y "estado_musica" ("on" / "off"),
/// también cuando el jugador la cambia en el panel de configuración del menú.
/// </summary>
public class audioControladorMenu : MonoBehaviour
{
    public static audioControladorMenu instance;

    public AudioSource[] efectosDeSonido; // 0 = clic de los botones
    public AudioSource musicaDeFondo;

    private string estadoMusicaAplicado = "";

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        string estadoMusica = leerEstado("estado_musica");
        // Music is started or stopped only when the setting changes, so Play is not restarted
        // every frame. A change in the settings panel takes effect on the next frame.
        if (estadoMusica != estadoMusicaAplicado)
        {
            estadoMusicaAplicado = estadoMusica;
            // Any stored value other than "on" stops the music.
            if (estadoMusica == "on")
            {
                musicaDeFondo.Play();
            }
            else
            {
                musicaDeFondo.Stop();
            }
        }
    }

    // "on" cuando el jugador no ha cambiado la configuración
    string leerEstado(string clave)
    {
        if (PlayerPrefs.HasKey(clave))
        {
            return PlayerPrefs.GetString(clave);
        }
        return "on";
    }

    public void reproducirEfectoDeSonido(int numeroDeEfecto)
    {
        if (leerEstado("estado_sonidos") == "on")
        {
            // The index follows the array order set in the scene. An index outside it throws.
            efectosDeSonido[numeroDeEfecto].Play();
        }
    }
}
