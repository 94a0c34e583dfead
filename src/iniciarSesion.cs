using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Text.RegularExpressions;
using System;

public class iniciarSesion : MonoBehaviour
{
    public TextMeshProUGUI textInformacion; // texto donde se muestran los mensajes informativos del inicio de sesion
    public TMP_InputField inputUsuario; // campo que contendra el correo del usuario registrado
    public TMP_InputField inputContraseña;
    private string validarSesionUsuario = "inactiva";
    public Button btnIniciarSesion;
    public GameObject btnConfiguracion;
    public GameObject btnAtrasPanelConfiguracion; //este objetivo es para ocultarlo cuando el usuario precione el btn iniciar sesion en el panel de configuracion
    public GameObject btnIniciarSesionPanelConfiguracion; // este objetivo es para ocultarlo cuando el usuario precione el btn iniciar sesion en el panel de configuracion
    public GameObject panelInicioDeSesion;
    public string[] textosInformativos; // este arreglo de tipo string contiene los diferentes textos informativos 
    public string estadoSesionDeUsuario;
    public string correoUsuario = ""; //esta variable se debe utilizar para guardar el correo del usuario que se logueo 
    public TextMeshProUGUI textInformacionCorreoConSesionActiva; // este campo contendra el texto correspondiente a que usuario esta logueado activamente

    void Start()
    {
        textInformacion.text = "";
        inputUsuario.text = "";
        inputContraseña.text = "";
        inputUsuario.interactable = true; // se habilita el campo del correo al entrar al panel de inicio de sesion
        inputContraseña.interactable = true; // se habilita el campo de la contraseña al entrar al panel de inicio de sesion

        if (PlayerPrefs.HasKey("estado_sesion"))
        {
            validarSesionUsuario = PlayerPrefs.GetString("estado_sesion");

            if (validarSesionUsuario == "activa")
            {
                btnIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Cerrar Sesión";
            }
            else if (validarSesionUsuario == "inactiva")
            {
                btnIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";

                string nombreUsuarioInactivo = "";
                PlayerPrefs.SetString("usuario", nombreUsuarioInactivo);
            }

        }
        else
        {
            validarSesionUsuario = "inactiva";
            btnIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";

            string nombreUsuarioInactivo = "";
            PlayerPrefs.SetString("usuario", nombreUsuarioInactivo);

        }
    }

    public void IniciarSesion()
    {
        validarSesionUsuario = PlayerPrefs.GetString("estado_sesion", "inactiva"); // la sesion pudo cerrarse desde el panel de configuracion
        if (validarSesionUsuario == "inactiva")
        {
            string nombreUsuarioInactivo = "";
            PlayerPrefs.SetString("usuario", nombreUsuarioInactivo);

            string datoCorreo = LimpiarTexto(inputUsuario.text);//  el texto es sanitizado
            string datoContraseña = inputContraseña.text; // la contraseña va tal como se escribe


            // hacemos backup de variable correo para guardar el correo ya que el usuario no pulso el boton desloguearme
            correoUsuario = datoCorreo;

            // mientras se valida el inicio de sesion se deshabilitan los campos para que el usuario no los modifique
            inputUsuario.interactable = false;
            inputContraseña.interactable = false;

            bool direccionCorreoValida = EsDireccionCorreoValida(datoCorreo);
            if (direccionCorreoValida == false)
            {

                textInformacion.text = textosInformativos[0];
                textInformacion.color = new Color(227f / 255f, 170f / 255f, 124f / 255f);
                inputUsuario.interactable = true;
                inputContraseña.interactable = true;
                return;

            }

            if (datoContraseña.Length < 8)
            {
                textInformacion.text = textosInformativos[1];
                textInformacion.color = new Color(227f / 255f, 170f / 255f, 124f / 255f);
                inputUsuario.interactable = true;
                inputContraseña.interactable = true;
                return;
            }

            // crear un objeto de datos que representa los datos que serviran para el formulario
            WWWForm datosFormularios = new WWWForm();
            datosFormularios.AddField("correo", datoCorreo);
            datosFormularios.AddField("contraseña", datoContraseña);



            StartCoroutine(EnviarSolicitudPOST("https://login.example/scripts/validarLoginWp.php", datosFormularios));

        }
        else if (validarSesionUsuario == "activa")
        {
            btnIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";
            estadoSesionDeUsuario = "inactiva";
            validarSesionUsuario = estadoSesionDeUsuario;

            string nombreUsuarioInactivo = "";
            PlayerPrefs.SetString("usuario", nombreUsuarioInactivo);

            PlayerPrefs.SetString("estado_sesion", estadoSesionDeUsuario); // SE GUARDA EN LOCAL

            inputUsuario.interactable = true;
            inputContraseña.interactable = true;
        }
    }

    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {

        textInformacion.text = textosInformativos[5];
        textInformacion.color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        using (UnityWebRequest www = UnityWebRequest.Post(url, form)) // solicitud http POST es otro de los tipos de solicitudes 
        {
            yield return www.SendWebRequest(); // se realiza la solicitud http utilizando el metodo sendWebrequest
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("Error al enviar la solicitud: " + www.error);
                textInformacion.text = "Error al enviar la solicitud: " + www.error;
                textInformacion.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
                inputUsuario.interactable = true;
                inputContraseña.interactable = true;
            }
            else
            {
                // estos son los diferentes comportamientos que puede entregar el archivo php
                string datoEntregadoPorWp = www.downloadHandler.text;


                if (datoEntregadoPorWp == "NoUsuario")
                {
                    textInformacion.text = textosInformativos[2];
                    textInformacion.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
                    inputUsuario.interactable = true;
                    inputContraseña.interactable = true;
                }
                else if (datoEntregadoPorWp == "incorrecta")
                {
                    textInformacion.text = textosInformativos[3];
                    textInformacion.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
                    inputUsuario.interactable = true;
                    inputContraseña.interactable = true;
                }
                else if (datoEntregadoPorWp == "Bienvenido")
                {

                    textInformacion.text = textosInformativos[4];
                    textInformacion.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
                    estadoSesionDeUsuario = "activa";
                    validarSesionUsuario = estadoSesionDeUsuario;

                    PlayerPrefs.SetString("usuario", inputUsuario.text);

                    PlayerPrefs.SetString("estado_sesion", estadoSesionDeUsuario); // se guarda de local

                    btnIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Cerrar Sesion";

                }

            }
        }
    }


    bool EsDireccionCorreoValida(string correo)
    {
        string patron = @"^(?!\.)[""a-zA-Z0-9._%+-]+@(?!-)(?:[a-zA-Z0-9-]+\.)+[a-zA-Z]{2,}$";
        return Regex.IsMatch(correo, patron);
    }

    string LimpiarTexto(string texto)
    {
        texto = texto.Trim();
        texto = Regex.Replace(texto, @"\p{Cc}", ""); // solo caracteres de control: un correo puede llevar +
        texto = texto.Substring(0, Math.Min(texto.Length, 60));
        return texto;
    }

    public void cerrarPanelInicioSesion() // este metodo se utiliza cuando el usuario sale sin precionar logut
    {

        textInformacion.text = ""; //limpiar mensaje informativo
        inputUsuario.text = ""; //limpiar el campo de texto
        inputContraseña.text = ""; // se limpia la contraseña

        inputUsuario.interactable = true; // se habilitan los campos para cuando el usuario vuelva a entrar al panel de inicio de sesion
        inputContraseña.interactable = true;

        panelInicioDeSesion.SetActive(false); // se desactiva el panel lateral
        btnConfiguracion.SetActive(true); // se activa el boton de configuracion para volverlo a entregar luego de cerrar el panel
        btnAtrasPanelConfiguracion.SetActive(true);
        if (estadoSesionDeUsuario == "activa")
        {
            btnIniciarSesionPanelConfiguracion.GetComponentInChildren<TextMeshProUGUI>().text = "Cerrar Sesión";
            textInformacionCorreoConSesionActiva.text = "Sesion activa para el correo: " + correoUsuario;
        }
        else if (estadoSesionDeUsuario == "inactiva")
        {

            btnIniciarSesionPanelConfiguracion.GetComponentInChildren<TextMeshProUGUI>().text = "iniciar Sesión";
        }
    }
}
