/*
 * Drives the AR level's HUD. It shows coin, gem and life counts and the current multiplication,
 * read from nivelControladorRA and jugadorControlVidasRA, and fades a full-screen black image in
 * or out. Start opens the AR notice panel, applies the saved result-visibility preference, fills
 * the counters, and begins with the black overlay fading out. Update moves the overlay's alpha
 * toward 1 or 0 while the matching flag is set. Each of the two public fade methods sets its own
 * flag and clears the other, so only one fade runs at a time.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class uiCanvasControladorRA : MonoBehaviour
{
    #region singlenton
    public static uiCanvasControladorRA instance;
    #endregion


    public Image fondoNegro;
    
    public TextMeshProUGUI textVidas, textMonedas, textGemas, textMultiplicando, textMultiplicador, textSignaIgual, textResultado;

    public GameObject contenedorFondoNegro;
    public GameObject textoNivelCompletado;
    public GameObject textoGameOver;
    public GameObject contenedorNumerosOperacionMatematica;
    public GameObject panelNotificacionUsoRA;

    /// <summary>
    /// Alpha change per second: at 2, a full fade takes 0.5 seconds.
    /// </summary>
    public float velocidadOcultamientoFondoNegro;
    public bool mostrarFondoNegro, ocultarFondoNegro;

    
    public string estadoVisualizacionDelResultado = "on";

    void Awake ()
    {
        instance = this;
    }

    void Start ()
    {
        panelNotificacionUsoRA.SetActive(true);
        
        validarVisualizacionDelResultado();
        actualizarContadorMonedasUI();
        actualizarContadorGemasUI();
        actualizarContadorVidasUI();
        contenedorFondoNegro.SetActive(true);
        funcionOcultarFondoNegro();
    }

    void Update ()
    {
        if(mostrarFondoNegro)
        {
            // MoveTowards lands exactly on the target on its last step, so the equality test below
            // does stop the fade.
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 1f, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if(fondoNegro.color.a == 1)
            {
                mostrarFondoNegro = false;
            }
        }


        if(ocultarFondoNegro)
        {
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 0f, velocidadOcultamientoFondoNegro * Time.deltaTime));

            if(fondoNegro.color.a == 0)
            {
                ocultarFondoNegro = false;
                
            }
        }
    }

    public void validarVisualizacionDelResultado()
    {
        // A stored "on" shows the equals sign and result, and "off" hides them. Any other string
        // leaves them as they were set in the scene.
        if(PlayerPrefs.HasKey("ver_resultado"))
        {
            estadoVisualizacionDelResultado = PlayerPrefs.GetString("ver_resultado");

            if(estadoVisualizacionDelResultado == "on")
            {
                textSignaIgual.gameObject.SetActive(true);
                textResultado.gameObject.SetActive(true);
            }

            else if(estadoVisualizacionDelResultado == "off")
            {
                textSignaIgual.gameObject.SetActive(false);
                textResultado.gameObject.SetActive(false);
                
            }
        }
        else
        {
            
            // With no saved preference, the result is shown except in the scene named
            // "ARtablaDel2Demo", which keeps its own setting.
            if(SceneManager.GetActiveScene().name != "ARtablaDel2Demo")
            {
                textSignaIgual.gameObject.SetActive(true);
                textResultado.gameObject.SetActive(true);
            }

            
        }
    }

    public void actualizarContadorMonedasUI ()
    {
        textMonedas.text = nivelControladorRA.instance.monedasRecolectadas.ToString();
    }

    public void actualizarContadorGemasUI ()
    {
        textGemas.text = nivelControladorRA.instance.gemasRecolectadas.ToString();
    }

    public void actualizarContadorVidasUI ()
    {
        textVidas.text = jugadorControlVidasRA.instance.vidasActuales.ToString();
    }


    public void funcionMostrarFondoNegro ()
    {
        mostrarFondoNegro = true;
        ocultarFondoNegro = false;
    }

    public void funcionOcultarFondoNegro ()
    {
        ocultarFondoNegro = true;
        mostrarFondoNegro = false;
    }

    public void actualizarOperacionMatematicaUI ()
    {
        textMultiplicando.text = nivelControladorRA.instance.multiplicando.ToString();
        textMultiplicador.text = nivelControladorRA.instance.multiplicador.ToString();
        // Displays the controller's resultado field; it is not computed here from the two
        // operands.
        textResultado.text = nivelControladorRA.instance.resultado.ToString();
    }

    public void cerrarPanelNotificacionUsoRA()
    {
        panelNotificacionUsoRA.SetActive(false);
    }

}
