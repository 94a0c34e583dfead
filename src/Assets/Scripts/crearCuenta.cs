/*
 * Runs an account sign-up form. On start it clears and unlocks the inputs. On submit it cleans the
 * name, email and dropdown labels, checks them in a fixed order, then posts them to a registration
 * script from a coroutine. Every step writes to the one status label, using entries from
 * textosInformativos and a colour that marks the kind of message. The controls are locked just
 * before the request. They are unlocked again on a network error or on any known failure reply,
 * while a success reply only empties the text fields. Closing the panel resets the inputs and
 * hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using System;
using System.Linq;
using System.Text.RegularExpressions;

public class crearCuenta : MonoBehaviour
{
    /// <summary>
    /// Status label shared by validation, sending and server-reply messages. Its colour marks the
    /// kind of message: amber for validation, white while sending, red for errors and green for
    /// success.
    /// </summary>
    public TextMeshProUGUI textInformacion;

    public TMP_InputField inputNombre;
    public TMP_InputField inputEmail;
    public TMP_InputField inputContraseña;

    public TMP_Dropdown dropdownPerfil;
    public TMP_Dropdown dropdownEdad;

    public GameObject panelCrearCuenta;

    /// <summary>
    /// Message texts indexed by position: 1 while sending, 2 to 7 for validation failures, 8 to 14
    /// for server replies and 15 for a network error. The array needs at least 16 entries, or the
    /// matching path throws IndexOutOfRangeException.
    /// </summary>
    public string[] textosInformativos;

    private void Start()
    {
        DateTime currentTime = DateTime.Now;
        // Obtiene la fecha en formato aaaa-mm-dd hh:mm:ss
        string fechaActual = currentTime.ToString("yyyy-MM-dd HH:mm:ss");

        // Añadir un listener para detectar cambios en el valor del Dropdown
        dropdownPerfil.onValueChanged.AddListener(delegate {
            // Both dropdowns share one handler, which only logs the chosen option's label.
            DropdownValueChanged(dropdownPerfil);
        });

        // Añadir un listener para detectar cambios en el valor del Dropdown
        dropdownEdad.onValueChanged.AddListener(delegate {
            DropdownValueChanged(dropdownEdad);
        });

        // The controls may still be locked by an earlier submission, so they are unlocked and the
        // text inputs emptied when the component starts. Dropdown selections are left as they are.
        inputNombre.interactable = true;
        inputEmail.interactable = true;
        inputContraseña.interactable = true;

        dropdownPerfil.interactable = true;
        dropdownEdad.interactable = true;

        inputNombre.text = "";
        inputEmail.text = "";
        inputContraseña.text = "";
    }

    // Método que se llama cuando el valor del Dropdown cambia
    void DropdownValueChanged(TMP_Dropdown dropdown)
    {
        // Obtener el valor seleccionado
        int selectedIndex = dropdown.value;
        // dropdown.value is the index of the selected entry in options, so the label is read by
        // that index.
        string selectedText = dropdown.options[selectedIndex].text;

        // Imprimir el valor seleccionado en la consola
        Debug.Log("Valor seleccionado: " + selectedText);
    }

    public void validarDatos()
    {
        // Obtener la fecha y hora actuales
        DateTime currentDate = DateTime.Now;

        // Obtener la fecha en formato aaaa-mm-dd hh:mm:ss
        string fechaActual = currentDate.ToString("yyyy-MM-dd HH:mm:ss");


        // Name, email and both dropdown labels go through LimpiarTexto. The server therefore
        // receives the visible option text, not its index, and the checks below see the cleaned
        // values.
        string nombre = LimpiarTexto(inputNombre.text);
        string email = LimpiarTexto(inputEmail.text);
        // Because the password is not trimmed, leading or trailing spaces count toward the 8 to 20
        // length check and are sent.
        string contraseña = inputContraseña.text; // la contraseña va tal como se escribe
        string rol = LimpiarTexto(dropdownPerfil.options[dropdownPerfil.value].text);
        string edad = LimpiarTexto(dropdownEdad.options[dropdownEdad.value].text);


        // Checks run in this order: empty name, empty email, empty password, name length, password
        // length, then email format. The first failure shows its message and returns before any
        // control is locked.
        if (string.IsNullOrEmpty(nombre))
        {
            textInformacion.text = textosInformativos[2];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("Digite el nombre.");
            return;
        }

        if (string.IsNullOrEmpty(email))
        {
            textInformacion.text = textosInformativos[3];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("Digite el email.");
            return;
        }

        if (string.IsNullOrEmpty(contraseña))
        {
            textInformacion.text = textosInformativos[4];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("Digite una contraseña.");
            return;
        }

        // Both bounds apply to the cleaned name: "Ana Paz" (7 characters) passes, "Ana" (3) fails,
        // and anything over 40 fails too.
        if (nombre.Length < 7 || nombre.Length > 40)
        {
            textInformacion.text = textosInformativos[5];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("El nombre es muy corto.");
            return;
        }

        // Length is measured on the raw text, so "clave 12", with its space, is 8 characters and
        // passes.
        if (contraseña.Length < 8 || contraseña.Length > 20)
        {
            textInformacion.text = textosInformativos[6];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("La contraseña debe tener al menos 8 caracteres.");
            return;
        }

        // Validar el correo electrónico antes de enviarlo
        if (!ValidarEmail(email))
        {
            textInformacion.text = textosInformativos[7];
            textInformacion.color = new Color32(227, 170, 124, 255);
            Debug.LogError("El correo electrónico no es válido.");
            return;
        }


        // Configurar la información antes de enviar
        inputNombre.interactable = false;
        // All five controls are locked before the request so the values cannot be edited while it
        // is in flight. The coroutine unlocks them on failure.
        inputEmail.interactable = false;
        inputContraseña.interactable = false;
        dropdownPerfil.interactable = false;
        dropdownEdad.interactable = false;

        // Crear el formulario con los datos de la cuenta
        WWWForm form = new WWWForm();
        // These keys are the names the values are posted under. fechaCreacion is the local clock
        // at submit time, in 24-hour yyyy-MM-dd HH:mm:ss format.
        form.AddField("nombre", nombre);
        form.AddField("correo", email);
        form.AddField("contraseña", contraseña);
        form.AddField("perfil", rol);
        form.AddField("edad", edad);
        form.AddField("fechaCreacion", fechaActual);

        // Enviar la solicitud POST
        string url = "https://registro.example/scripts/registrarusuario.php";
        // The request runs as a coroutine, so frames keep updating while it waits. This method
        // returns before any reply arrives.
        StartCoroutine(EnviarSolicitudPOST(url, form));
    }

    // Función para limpiar el texto
    string LimpiarTexto(string texto)
    {
        // Remover espacios al inicio y final y caracteres de control
        texto = texto.Trim(); // Remueve espacios al inicio y final
        // Trim has already removed surrounding whitespace, including tabs and newlines at the
        // ends. This pass removes control characters left inside, so "  Ana\tMaría " becomes
        // "AnaMaría".
        texto = Regex.Replace(texto, @"\p{Cc}", ""); // Remueve caracteres de control; conserva espacios, acentos, + y simbolos

        // Aplicar límite de longitud
        texto = texto.Substring(0, Math.Min(texto.Length, 100)); // Elimina caracteres adicionales si excede 100

        // The 100-character cut happens before validation. A longer email is therefore checked and
        // sent in truncated form, and a name over 100 characters is cut and then still fails the
        // 40-character limit.
        return texto;
    }

    // Función para validar el formato del correo electrónico
    bool ValidarEmail(string correo)
    {
        string patronEmail = @"^(?!\.)[""a-zA-Z0-9._%+-]+@(?!-)(?:[a-zA-Z0-9-]+\.)+[a-zA-Z]{2,}$";
        return Regex.IsMatch(correo, patronEmail);
    }


    /// <summary>
    /// Shows the sending message, waits for the POST to finish, then maps the outcome. Any result
    /// other than Success, whether a connection or an HTTP error, shows entry 15. Otherwise the
    /// body text is compared with each known reply string.
    /// </summary>
    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        textInformacion.text = textosInformativos[1];
        textInformacion.color = new Color32(255, 255, 255, 255);
        // Crear la solicitud POST utilizando UnityWebRequest
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            // Enviar la solicitud POST a través de la red
            yield return www.SendWebRequest();

            // Verificar si hubo algún error en la solicitud
            if (www.result != UnityWebRequest.Result.Success)
            {
                // On an unsuccessful result the controls are unlocked so the user can correct the
                // values and send again.
                Debug.Log("Error al enviar la solicitud: " + www.error);
                textInformacion.text = textosInformativos[15];
                textInformacion.color = new Color32(255, 59, 59, 255);
                // Volver a habilitar los campos
                inputNombre.interactable = true;
                inputEmail.interactable = true;
                inputContraseña.interactable = true;
                dropdownPerfil.interactable = true;
                dropdownEdad.interactable = true;
            }
            else
            {
                // Mostrar la respuesta del servidor
                Debug.Log("Respuesta recibida: " + www.downloadHandler.text);
                // Replies are compared as whole strings and case-sensitively, so a body with extra
                // whitespace or a trailing newline matches none of them.
                if (www.downloadHandler.text == "Existe")
                {
                    textInformacion.text = textosInformativos[8];
                    textInformacion.color = new Color32(255, 59, 59, 255);
                    // Volver a habilitar los campos
                    inputNombre.interactable = true;
                    inputEmail.interactable = true;
                    inputContraseña.interactable = true;
                    dropdownPerfil.interactable = true;
                    dropdownEdad.interactable = true;
                }
                else
                {
                    // Each failure reply (Existe, NoConsulta, NoCuenta and the two Falla replies)
                    // shows its own entry in red and unlocks the controls. The typed values stay
                    // in place for another attempt.
                    if (www.downloadHandler.text == "NoConsulta")
                    {
                        textInformacion.text = textosInformativos[9];
                        textInformacion.color = new Color32(255, 59, 59, 255);
                        // Volver a habilitar los campos
                        inputNombre.interactable = true;
                        inputEmail.interactable = true;
                        inputContraseña.interactable = true;
                        dropdownPerfil.interactable = true;
                        dropdownEdad.interactable = true;
                    }
                    else
                    {
                        if (www.downloadHandler.text == "NoCuenta")
                        {
                            textInformacion.text = textosInformativos[10];
                            textInformacion.color = new Color32(255, 59, 59, 255);
                            // Volver a habilitar los campos
                            inputNombre.interactable = true;
                            inputEmail.interactable = true;
                            inputContraseña.interactable = true;
                            dropdownPerfil.interactable = true;
                            dropdownEdad.interactable = true;
                        }
                        else
                        {
                            if (www.downloadHandler.text == "FallaRegistroUsuarioPadre")
                            {
                                textInformacion.text = textosInformativos[11];
                                textInformacion.color = new Color32(255, 59, 59, 255);
                                // Volver a habilitar los campos
                                inputNombre.interactable = true;
                                inputEmail.interactable = true;
                                inputContraseña.interactable = true;
                                dropdownPerfil.interactable = true;
                                dropdownEdad.interactable = true;
                            }
                            else
                            {
                                if (www.downloadHandler.text == "usuarioRolPadreCreado")
                                {
                                    // A success reply shows its entry in green and empties the
                                    // text inputs but leaves every control locked. They are
                                    // unlocked again by cerrarPanelCrearCuenta or the next Start.
                                    textInformacion.text = textosInformativos[12];
                                    textInformacion.color = new Color32(31, 241, 66, 255);

                                    inputNombre.text = "";
                                    inputEmail.text = "";
                                    inputContraseña.text = "";
                                }
                                else
                                {
                                    if (www.downloadHandler.text == "FallaRegistroUsuarioEstudiante")
                                    {
                                        textInformacion.text = textosInformativos[13];
                                        textInformacion.color = new Color32(255, 59, 59, 255);
                                        // Volver a habilitar los campos
                                        inputNombre.interactable = true;
                                        inputEmail.interactable = true;
                                        inputContraseña.interactable = true;
                                        dropdownPerfil.interactable = true;
                                        dropdownEdad.interactable = true;
                                    }
                                    else
                                    {
                                        // A body matching none of the strings falls through every
                                        // branch: the sending message stays on screen and the
                                        // controls remain locked.
                                        if (www.downloadHandler.text == "usuarioRolEstudianteCreado")
                                        {
                                            textInformacion.text = textosInformativos[14];
                                            textInformacion.color = new Color32(31, 241, 66, 255);
                                            // Limpiar los campos
                                            inputNombre.text = "";
                                            inputEmail.text = "";
                                            inputContraseña.text = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets the text inputs and unlocks the controls before hiding the panel, so the form is
    /// editable when the panel is shown again. The status label text and the dropdown selections
    /// are not reset.
    /// </summary>
    public void cerrarPanelCrearCuenta()
    {
        inputNombre.text = "";
        inputEmail.text = "";
        inputContraseña.text = "";

        inputNombre.interactable = true;
        inputEmail.interactable = true;
        inputContraseña.interactable = true;
        dropdownPerfil.interactable = true;
        dropdownEdad.interactable = true;

        panelCrearCuenta.SetActive(false);
    }

}
