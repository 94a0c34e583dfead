using UnityEngine;

public class wifiValidador : MonoBehaviour
{
    public static wifiValidador instance;
    public void Awake()
    {
        instance = this;
    }

    //Envia valor para verificar conexion a internet valor falso y verdadero
    public bool VerificarEstadoConexion()
    {
        // Verificar si el dispositivo tiene conexión a Internet
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("No hay conexión a Internet.");
            return false;
        }
        else
        {
            Debug.Log("El dispositivo tiene conexión a Internet.");
            return true;
        }
    }
}
