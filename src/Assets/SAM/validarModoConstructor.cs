using UnityEngine;

public class validarModoConstructor : MonoBehaviour
{
    public string juegoEnModoConstructor = "no";
    public static validarModoConstructor instance;
    public void Awake()
    {// permite acceder a la instancia desde el onclick
        instance = this;
    }
    void Start()
    {
        // Verifica si la clave existe en PlayerPrefs
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
        }
        else
        {
            juegoEnModoConstructor = "no";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
