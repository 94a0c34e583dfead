using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Text.RegularExpressions;
using System;

public class validarCodigoActivacion : MonoBehaviour
{
    public string[] textosInformativos;
    private string correoRegistrado;
    public TextMeshProUGUI textInformacion;
    public TMP_InputField inputCodigo;
    public TMP_Dropdown dropdownUsoCodigo;
    public GameObject PanelActivarCodigo;
    // Start is called before the first frame update
    void Start()
    {
        inputCodigo.text = "";
    }

    //muestra en consola el valor seleccionado del dropdown
    void DropdownValueChanged(TMP_Dropdown dropdown)
    {
        int selectedOption = dropdown.value;
        string selectedText = dropdown.options[selectedOption].text;
        Debug.Log("Valor seleccionado: " + selectedText);
    }

    public void validarCodigo()
    {
        DateTime fechaActual = DateTime.Now;
        string fechaFormateada = fechaActual.ToString("yyyy-MM-dd HH:mm:ss");

        string codigo = LimpiarTexto(inputCodigo.text);
        inputCodigo.interactable = false;

        // Valida el codigo antes de enviar la solicitud al servidor
        if (codigo.Length < 6)
        {
            textInformacion.text = textosInformativos[0];
            textInformacion.color = new Color32(227, 170, 124, 255);
            inputCodigo.interactable = true;
            return;
        }
        string usoCodigo = "Activar Videojuego";

        // Crear el cuerpo del POST con un código/
        WWWForm form = new WWWForm();
        form.AddField("codigo", codigo);
        form.AddField("usocodigo", usoCodigo);
        form.AddField("correo", correoRegistrado);
        form.AddField("fechaAsignacion", fechaFormateada);
        Debug.Log("codigo enviado, correo " + correoRegistrado + "  uso  " + usoCodigo);
        // Iniciar la corutina para realizar la solicitud POST
        StartCoroutine(EnviarSolicitudPOST("https://juego.example/scripts/sam/activar-codigo.php", form));
    }
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        textInformacion.text = textosInformativos[2];
        textInformacion.color = new Color32(255, 255, 255, 255);
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {

            // Enviar la solicitud y esperar la respuesta
            yield return www.SendWebRequest();

            // Verificar si la solicitud fue exitosa
            if (www.result == UnityWebRequest.Result.Success)
            {
                string resultado = www.downloadHandler.text;

                // Realizar acciones según el resultado del servidor
                switch (resultado)
                {
                    case "Activado":

                        // Código/licencia es válido, guardar el código/licencia en PlayerPrefs
                        string gemaDemo = "no";

                        textInformacion.text = textosInformativos[3];
                        textInformacion.color = new Color32(31, 241, 66, 255);
                        // Guardar el código insertado
                        PlayerPrefs.SetString("codigo_activacion", inputCodigo.text);
                        PlayerPrefs.SetString("juego_en_modo_demo", gemaDemo);
                        inputCodigo.interactable = true;
                        break;
                    case "Error":
                        textInformacion.text = textosInformativos[4];
                        textInformacion.color = new Color32(255, 59, 59, 255);
                        inputCodigo.interactable = true;
                        break;
                    case "Fallo":
                        textInformacion.text = textosInformativos[5];
                        textInformacion.color = new Color32(255, 59, 59, 255);
                        inputCodigo.interactable = true;
                        break;
                    case "Usado":
                        textInformacion.text = textosInformativos[6];
                        textInformacion.color = new Color32(255, 59, 59, 255);
                        inputCodigo.interactable = true;
                        break;
                }
            }
            else
            {
                // Imprimir el error en la consola
                Debug.Log("Error al enviar la solicitud: " + www.error);
                textInformacion.text = textosInformativos[7];
                textInformacion.color = new Color32(255, 59, 59, 255);
                inputCodigo.interactable = true;
            }
        }
    }
    private string LimpiarTexto(string texto)
    {
        // Eliminar espacios adicionales antes o después del texto
        texto = texto.Trim();

        // Eliminar caracteres especiales
        texto = Regex.Replace(texto, @"[^a-zA-Z0-9_\-@.]", "");

        // Truncar el texto a 6 caracteres
        texto = texto.Substring(0, Math.Min(texto.Length, 6));

        return texto;
    }
    public void cerrarPanelActivarCodigo()
    {
        inputCodigo.text = "";
        textInformacion.text = "";
        PanelActivarCodigo.SetActive(false);
    }
    public void validarUsuarioRegistrado()
    {
        // Verificar si el PlayerPrefs tiene la clave "usuario"
        if (PlayerPrefs.HasKey("usuario"))
        {
            // Obtener el valor del PlayerPrefs con la clave "usuario"
            correoRegistrado = PlayerPrefs.GetString("usuario");
            // Verificar si el valor es diferente a cadena vacía
            if (correoRegistrado != "")
            {
                // El valor es diferente a cadena vacía y no es null
                validarCodigo();
            }
        } else
        {
        textInformacion.text = textosInformativos[1];
        textInformacion.color = new Color32(227, 170, 124, 255);
        }
    }
}
