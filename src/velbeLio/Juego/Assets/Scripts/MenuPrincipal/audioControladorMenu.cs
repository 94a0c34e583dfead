using UnityEngine;

/// <summary>
/// Controla los sonidos de los menús (clic de los botones).
/// Respeta la configuración del jugador: "estado_sonidos" ("on" / "off").
/// </summary>
public class audioControladorMenu : MonoBehaviour
{
    public static audioControladorMenu instance;

    public AudioSource[] efectosDeSonido; // 0 = clic de los botones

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

    public void reproducirEfectoDeSonido(int numeroDeEfecto)
    {
        if (leerEstado("estado_sonidos") == "on")
        {
            efectosDeSonido[numeroDeEfecto].Play();
        }
    }
}
