/*
 * Reads the demo flag from the PlayerPrefs key juego_en_modo_demo at Start, defaulting to "si"
 * when the key is absent, and exposes the component through a static instance set in Awake.
 */
using UnityEngine;

public class inactivarBotonesEnDemo : MonoBehaviour
{
    public string juegoEnModoDemo = "si";

    public static inactivarBotonesEnDemo instance;
    public void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        validarSiEstaEnModoDemo();
    }
    public void validarSiEstaEnModoDemo()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_demo"))
        {
            juegoEnModoDemo = PlayerPrefs.GetString("juego_en_modo_demo");
        }
        else
        {
            juegoEnModoDemo = "si";
        }

    }
}
