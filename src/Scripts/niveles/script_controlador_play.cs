using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class script_controlador_play : MonoBehaviour
{
    private string serverURL = "https://juego.example/scripts/mbr/getDatosUsuario.php";
    public void CambiarEscena(string nombreEscena)
    {
        SceneManager.LoadScene(nombreEscena);
    }
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject); // la peticion sigue tras el cambio de escena
        SceneManager.LoadScene("escenaNiveles");
        StartCoroutine(GetDataFromServer());

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator GetDataFromServer()
    {
        // Crea un formulario
        WWWForm form = new WWWForm();
        form.AddField("param1", "valor1");
        form.AddField("param2", "valor2");

        // Crea una solicitud al servidor
        UnityWebRequest www = UnityWebRequest.Post(serverURL, form);

        // Envía la solicitud y espera la respuesta
        yield return www.SendWebRequest();

        // Verifica si hubo algún error
        if (www.result == UnityWebRequest.Result.Success)
        {
            // Divide el texto por guiones
            string[] valores = www.downloadHandler.text.Split('-');

            // Procesa cada par clave-valor
            foreach (string valor in valores)
            {
                // Divide el par por dos puntos
                string[] clavevalor = valor.Split(':');

                // Verifica que se hayan obtenido dos elementos (clave y valor)
                if (clavevalor.Length == 2)
                {
                    // Elimina los espacios en blanco al principio y al final de la clave y el valor
                    string clave = clavevalor[0].Trim();
                    string valorStr = clavevalor[1].Trim();

                    // Muestra la clave y el valor en la consola
                    Debug.Log("Clave: " + clave + ", Valor: " + valorStr);
                }

            }
        }
        else
        {
            // Hubo un error al enviar la solicitud
            Debug.LogError("Error al enviar datos al servidor: " + www.error);
        }
        Destroy(gameObject);
    }

}
