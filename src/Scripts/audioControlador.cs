using UnityEngine;

/// <summary>
/// Controla los efectos de sonido y la música de los niveles, de los mini juegos y del resumen del nivel.
/// Respeta la configuración del jugador: "estado_sonidos" y "estado_musica" ("on" / "off").
/// </summary>
public class audioControlador : MonoBehaviour
{
    public static audioControlador instance;

    public AudioSource[] efectosDeSonido; // un efecto por índice (3 golpe, 6 y 7 monedas y gemas, 13 falla, 14 acierto, ...)

    public AudioSource musicaDeFondo;
    public AudioSource musicaDeFondoMiniJuegos;
    public AudioSource musicaFinDeNivel;
    public AudioSource musicaEnemigoFinal;
    public AudioSource musicaFalloNivel;
    public AudioSource[] musicaExitoNivel; // una canción por tabla, del 2 al 7 (índice = multiplicando - 2); la de la tabla del 2 también suena cuando se juega viendo el resultado
    public AudioSource[] musicaExitoTabla8; // Chicken Dance, Cumbia, Gangnam Style
    public AudioSource[] musicaExitoTabla9; // Macarena, Thriller, Twist, YMCA

    public int numeroDeCancion; // la canción elegida para las tablas del 8 y del 9 (resumenNivel elige el baile con ella)

    void Awake()
    {
        instance = this;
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

    void reproducirMusica(AudioSource musica)
    {
        if (leerEstado("estado_musica") == "on")
        {
            musica.Play();
        }
    }

    public void reproducirEfectoDeSonido(int numeroDeEfecto)
    {
        if (leerEstado("estado_sonidos") == "on")
        {
            efectosDeSonido[numeroDeEfecto].Play();
        }
    }

    public void iniciarMusicaDeFondo()
    {
        reproducirMusica(musicaDeFondo);
    }

    public void detenerMusicaDeFondo()
    {
        musicaDeFondo.Stop();
    }

    public void iniciarMusicaDeFondoMiniJuegos()
    {
        reproducirMusica(musicaDeFondoMiniJuegos);
    }

    public void detenerMusicaDeFondoMiniJuegos()
    {
        musicaDeFondoMiniJuegos.Stop();
    }

    public void reproducirMusicaFinDeNivel()
    {
        musicaDeFondo.Stop();
        musicaEnemigoFinal.Stop();
        reproducirMusica(musicaFinDeNivel);
    }

    public void reproducirMusicaEnemigoFinal()
    {
        musicaDeFondo.Stop();
        reproducirMusica(musicaEnemigoFinal);
    }

    public void reproducirMusicaExitoNivel(int multiplicando, string verResultado)
    {
        if (verResultado == "on")
        {
            reproducirMusica(musicaExitoNivel[0]);
        }
        else if (multiplicando == 8)
        {
            numeroDeCancion = Random.Range(0, musicaExitoTabla8.Length);
            reproducirMusica(musicaExitoTabla8[numeroDeCancion]);
        }
        else if (multiplicando == 9)
        {
            numeroDeCancion = Random.Range(0, musicaExitoTabla9.Length);
            reproducirMusica(musicaExitoTabla9[numeroDeCancion]);
        }
        else
        {
            reproducirMusica(musicaExitoNivel[multiplicando - 2]);
        }
    }

    public void detenerMusicaExitoNivel()
    {
        foreach (AudioSource musica in musicaExitoNivel)
        {
            musica.Stop();
        }
        foreach (AudioSource musica in musicaExitoTabla8)
        {
            musica.Stop();
        }
        foreach (AudioSource musica in musicaExitoTabla9)
        {
            musica.Stop();
        }
    }

    public void reproducirMusicaFalloNivel()
    {
        reproducirMusica(musicaFalloNivel);
    }

    public void detenerMusicaFalloNivel()
    {
        musicaFalloNivel.Stop();
    }
}
