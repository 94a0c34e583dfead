using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using TMPro;
using UnityEngine.SceneManagement;

public class configuracion : MonoBehaviour
{
    
    //Classes PANELDECONFIGURACION
    public GameObject panelDeConfiguracion;
    public TextMeshProUGUI textInformacion;
    // Variable para manejar los textos informativos
    public string[] textosInformativos;

    //variable de tipo string correoRegistrado para almacenar el correo del usuario guardado en memoria
    private string correoRegistrado;
    // Buttons
    public Button botonSonidosOn;
    public Button botonSonidosOff;
    public Button botonMusicaOn;
    public Button botonMusicaOff;
    public Button botonVerResultadoOn;
    public Button botonVerResultadoOff;

    public Button botonIniciarSesion;

    // variables de estado y texto en pantalla
    public string estadoSonidos = "on";
    public string estadoMusica = "on";
    public string estadoVerResultado = "on";
    public TextMeshProUGUI textoEstadoSonidos;
    public TextMeshProUGUI textoEstadoMusica;
    public TextMeshProUGUI textoEstadoVerResultado;
    

    public GameObject btnConfiguracion;
    public GameObject btnAtrasPanelConfiguracion;
    public GameObject panelInicioDeSesion;
    public GameObject panelCrearCuenta;

    public GameObject PanelActivarCodigo;

    public string estadoSesionDeUsuario;
    private string validarSesionUsuario = "inactiva";

    //Estados de sesion del cliente

    private string correoRegistradoDelJugador = "";
    void Start()
    {
        //validacion para los efectos de sonido, si se ha activado o desactivado.
        if (PlayerPrefs.HasKey("estado_sonidos"))
        {
            estadoSonidos = PlayerPrefs.GetString("estado_sonidos");
            if (estadoSonidos == "on")
            {
                botonSonidosOn.gameObject.SetActive(true);
                botonSonidosOff.gameObject.SetActive(false);
                textoEstadoSonidos.text = "ON";
                textoEstadoSonidos.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
            }
            else if (estadoSonidos == "off")
            {
                botonSonidosOff.gameObject.SetActive(true);
                botonSonidosOn.gameObject.SetActive(false);
                textoEstadoSonidos.text = "OFF";
                textoEstadoSonidos.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
            }
        }
        else
        {
            //cuando no se ha modificado nada en el estado de sonidos de la configuracion, este trae por default la accion de on.
            textoEstadoSonidos.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        }
        
        //validacion para la musica del juego, por si se ha activado o desactivado.
        if (PlayerPrefs.HasKey("estado_musica"))
        {
            estadoMusica = PlayerPrefs.GetString("estado_musica");
            if (estadoMusica == "on")
            {
                botonMusicaOn.gameObject.SetActive(true);
                botonMusicaOff.gameObject.SetActive(false);
                textoEstadoMusica.text = "ON";
                textoEstadoMusica.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
            }
            else if (estadoMusica == "off")
            {
                botonMusicaOff.gameObject.SetActive(true);
                botonMusicaOn.gameObject.SetActive(false);
                textoEstadoMusica.text = "OFF";
                textoEstadoMusica.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
            }
        }
        else
        {
            textoEstadoMusica.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        }
        
        //validacion para los efectos del resultado final, por si se ha activado o desactivado.
        if (PlayerPrefs.HasKey("ver_resultado"))
        {
            estadoVerResultado = PlayerPrefs.GetString("ver_resultado");
            if (estadoVerResultado == "on")
            {
                botonVerResultadoOn.gameObject.SetActive(true);
                botonVerResultadoOff.gameObject.SetActive(false);
                textoEstadoVerResultado.text = "ON";
                textoEstadoVerResultado.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
            }
            else if (estadoVerResultado == "off")
            {
                botonVerResultadoOff.gameObject.SetActive(true);
                botonVerResultadoOn.gameObject.SetActive(false);
                textoEstadoVerResultado.text = "OFF";
                textoEstadoVerResultado.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
            }
        }
        else
        {
            //por default la visualizacion del resultado esta en on.
            textoEstadoVerResultado.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        }
        
        //validacion para la sesion del usuario
        if (PlayerPrefs.HasKey("estado_sesion"))
        {
            validarSesionUsuario = PlayerPrefs.GetString("estado_sesion");
            if(validarSesionUsuario == "activa")
            {
                botonIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Cerrar Sesión";
                //validar Usuario activo
                validarUsuarioActivo();
            }
            else if(validarSesionUsuario == "inactiva")
            {
                botonIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";
            }
        }
        else
        {
            validarSesionUsuario = "inactiva";
            //validacion para la sesion del usuario
            botonIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";
        }
    }
    #region Metodos de panel de configuracion de sonidos y musica
    // metodos para activar o desactivar sonidos
    public void activarSonidos()
    {
        botonSonidosOff.gameObject.SetActive(false);
        botonSonidosOn.gameObject.SetActive(true);
        estadoSonidos = "on";
        textoEstadoSonidos.text = "ON";
        textoEstadoSonidos.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        PlayerPrefs.SetString("estado_sonidos", estadoSonidos);
    }
    public void inactivarSonidos()
    {
        botonSonidosOn.gameObject.SetActive(false);
        botonSonidosOff.gameObject.SetActive(true);
        estadoSonidos = "off";
        textoEstadoSonidos.text = "OFF";
        textoEstadoSonidos.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
        PlayerPrefs.SetString("estado_sonidos", estadoSonidos);

    }
    // metodos para activar o desactivar musica
    public void activarMusica()
    {
        botonMusicaOff.gameObject.SetActive(false);
        botonMusicaOn.gameObject.SetActive(true);
        estadoMusica = "on";
        textoEstadoMusica.text = "ON";
        textoEstadoMusica.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        PlayerPrefs.SetString("estado_musica", estadoMusica);
    }
    public void inactivarMusica()
    {
        botonMusicaOn.gameObject.SetActive(false);
        botonMusicaOff.gameObject.SetActive(true);
        estadoMusica = "off";
        textoEstadoMusica.text = "OFF";
        textoEstadoMusica.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
        PlayerPrefs.SetString("estado_musica", estadoMusica);
    }
    public void activarVisualizacionDelResultado()
    {
        botonVerResultadoOff.gameObject.SetActive(false);
        botonVerResultadoOn.gameObject.SetActive(true);
        estadoVerResultado = "on";
        textoEstadoVerResultado.text = "ON";
        textoEstadoVerResultado.color = new Color(31f / 255f, 241f / 255f, 66f / 255f);
        PlayerPrefs.SetString("ver_resultado", estadoVerResultado);
    }
    public void inactivarVisualizacionDelResultado()
    {
        botonVerResultadoOn.gameObject.SetActive(false);
        botonVerResultadoOff.gameObject.SetActive(true);
        estadoVerResultado = "off";
        textoEstadoVerResultado.text = "OFF";
        textoEstadoVerResultado.color = new Color(255f / 255f, 59f / 255f, 59f / 255f);
        PlayerPrefs.SetString("ver_resultado", estadoVerResultado);
    }
    // metodo para mostrar y ocultar el panel de configuracion
    public void mostrarPanelDeConfiguracion()
    {
        panelDeConfiguracion.SetActive(true);
        // reproducir sonido de confirmacion de que se ha dado un clic
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        // hacer la validacion del correo si esta activo o no.
        validarUsuarioActivo();
    }
    public void ocultarPanelDeConfiguracion()
    {
        textInformacion.text = "";
        panelDeConfiguracion.SetActive(false);
        // reproducir sonido de confirmacion de que se ha dado un clic
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
    }
    public void mostrarPanelInicioDeSesion()
    {
        //reproducir sonidos
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        textInformacion.text = "";
        if(PlayerPrefs.HasKey("estado_sesion"))
        {
            // mostrar boton de iniciar sesion o cerrar sesion
            validarSesionUsuario = PlayerPrefs.GetString("estado_sesion");
            if(validarSesionUsuario == "activa")
            {
                botonIniciarSesion.GetComponentInChildren<TextMeshProUGUI>().text = "Iniciar Sesión";
                //cerrar la sesion
                estadoSesionDeUsuario = "inactiva";
                // dejar el string "" con respecto al correo
                PlayerPrefs.SetString("usuario", "");
                //Estado de sesion
                PlayerPrefs.SetString("estado_sesion", estadoSesionDeUsuario);
            }
            else if(validarSesionUsuario == "inactiva")
            {
                //mostrar el panel de iniciar sesion
                panelInicioDeSesion.SetActive(true);
                btnConfiguracion.SetActive(false);
                btnAtrasPanelConfiguracion.SetActive(false);
            }
        }
        else
        {
            //mostrar el panel de inicio de sesion y crear cuenta.
            panelInicioDeSesion.SetActive(true);
            btnConfiguracion.SetActive(false);
            btnAtrasPanelConfiguracion.SetActive(false);
        }
    }
    public void mostrarPanelCrearCuenta()
    {
        //reproducir sonidos
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        // mostrar el panel de Crear cuenta.
        panelCrearCuenta.SetActive(true);
    }
    public void mostrarPanelActivarCodigo()
    {
        //reproducir sonidos
        audioControladorMenu.instance.reproducirEfectoDeSonido(0);
        // mostrar el panel de Activar codigo.
        PanelActivarCodigo.SetActive(true);
    }
    // validar si el usuario se registro y se tiene que activar
    public void validarUsuarioRegistrado()
    {
        //validamos si el usuario va a activar el codigo o debe registrarse primero
        if(PlayerPrefs.HasKey("usuario"))
        {
            correoRegistrado = PlayerPrefs.GetString("usuario");
            if(correoRegistrado != "")
            {
                // se activa el panel de activar cuenta
                mostrarPanelActivarCodigo();
            }
            else
            {
                //si solo hay espacios en blanco, significa que el usuario no tiene
                //una cuenta registrada, por ende se le mostrara un texto informativo
                textInformacion.text = textosInformativos[0];
                //Modificar el color del texto informativo
                textInformacion.color = new Color(227f / 255f, 170f / 255f, 124f / 255f);
            }

        }
        else
        {
            //si no hay ningun valor guardado en memoria fisica, significa que el usuario no tiene
            //una cuenta registrada, por ende se le mostrara un texto informativo
            textInformacion.text = textosInformativos[0];
            //Modificar el color del texto informativo
            textInformacion.color = new Color(227f / 255f, 170f / 255f, 124f / 255f);
        }
    }
    // Metodo para validar que usuario esta activo y mostrarlo en el panel de configuraciones
    public void validarUsuarioActivo()
    {
        if (PlayerPrefs.HasKey("usuario"))
        {
            correoRegistradoDelJugador = PlayerPrefs.GetString("usuario");
            if (correoRegistradoDelJugador != "")
            {
                textInformacion.text = "Sesion activa para el correo: " + correoRegistradoDelJugador;
            }
            else
            {
                //si solo hay espacios en blanco, el texto informativo queda vacio
                textInformacion.text = "";
            }

        }
        else
        {
            //si no hay ningun valor guardado en memoria fisica, el texto informativo queda vacio
            textInformacion.text = "";
        }
    }
    #endregion
}
