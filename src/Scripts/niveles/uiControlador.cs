/*
 * Drives the level HUD: it copies lives, coins, gems and the current multiplication from the
 * player and level singletons into text fields, and fades a full-screen black image in or out.
 * Other scripts reach it through the static instance set in Awake and call the update methods
 * after changing their values, since nothing here refreshes the counters each frame. Start applies
 * the saved choice of showing the result, fills the counters, starts a fade to transparent and
 * hides the on-screen move and defense buttons.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class uiControlador : MonoBehaviour
{
    public static uiControlador instance;
    public TextMeshProUGUI textVidas;
    public TextMeshProUGUI textMonedas;
    public TextMeshProUGUI textGemas;
    public TextMeshProUGUI textMultiplicando;
    public TextMeshProUGUI textMultiplicador;
    public TextMeshProUGUI textSignaIgual;
    public TextMeshProUGUI textResultado;
    public TextMeshProUGUI txtTablaSeleccionada;
    public Button btnSiguiente;
    public Image fondoNegro;
    public GameObject contenedorFondoNegro, textoNivelCompletado, textoGameOver, contenedorNumerosOperacionMatematica;
    /// <summary>
    /// Alpha units per second for both fades; at 2, a fade from fully opaque to clear takes 0.5
    /// seconds.
    /// </summary>
    public float velocidadOcultamientoFondoNegro;
    /// <summary>
    /// Fade requests read by Update; the two public fade methods keep at most one of them true at a
    /// time.
    /// </summary>
    public bool mostrarFondoNegro, ocultarFondoNegro;
    public float inicialPosXContenedorNumeros, nuevaPosXContenedorNumeros;
    /// <summary>
    /// Holds "on" or "off" as stored under the ver_resultado preference, and stays "on" when that
    /// preference does not exist.
    /// </summary>
    public string estadoVisualizacionDelResultado = "on";
    public bool estaActivoElPanelConLasOpcionesDeRespuesta;
    public GameObject botonMoverAlaIzquierda, botonMoverAbajo, botonMoverAlaDerecha, botonMoverArriba, botonDefensa;
    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        validarVisualizacionDelResultado();
        actualizarContadorMonedasUI();
        actualizarContadorGemasUI();
        actualizarContadorVidasUI();

        // The container is switched on so the black image is visible before its fade to clear
        // begins.
        contenedorFondoNegro.SetActive(true);
        funcionOcultarFondoNegro();
        ocultarBotonesDeLaInterfaz();
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards stops exactly at its target, so the exact alpha checks below are reached and
        // end each fade.
        if (mostrarFondoNegro)
        {
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 1, velocidadOcultamientoFondoNegro * Time.deltaTime));
            // cuando llegue a 1 la transparencia se desactiva el efecto de aparecer
            if (fondoNegro.color.a == 1)
            {
                mostrarFondoNegro = false;
            }
        }
        if (ocultarFondoNegro)
        {
            fondoNegro.color = new Color(fondoNegro.color.r, fondoNegro.color.g, fondoNegro.color.b, Mathf.MoveTowards(fondoNegro.color.a, 0, velocidadOcultamientoFondoNegro * Time.deltaTime));
            // cuando llegue a 0 la transparencia se desactiva el efecto de ocultar
            if (fondoNegro.color.a == 0)
            {
                ocultarFondoNegro = false;
            }
        }
    }
    /// <summary>
    /// Shows or hides the equals sign and the result; a stored value other than "on" or "off" is
    /// still copied into estadoVisualizacionDelResultado but leaves both objects as they were.
    /// </summary>
    public void validarVisualizacionDelResultado()
    {
        if (PlayerPrefs.HasKey("ver_resultado"))
        {
            estadoVisualizacionDelResultado = PlayerPrefs.GetString("ver_resultado");
            if (estadoVisualizacionDelResultado == "on")
            {
                textSignaIgual.gameObject.SetActive(true);
                textResultado.gameObject.SetActive(true);
            }
            else if (estadoVisualizacionDelResultado == "off")
            {
                textSignaIgual.gameObject.SetActive(false);
                textResultado.gameObject.SetActive(false);
            }
        }
        else
        {
            textSignaIgual.gameObject.SetActive(true);
            textResultado.gameObject.SetActive(true);
        }
    }
    public void actualizarContadorVidasUI()
    {
        // Needs jugadorControlVidas.instance assigned before it runs, just as the coin and gem
        // counters need nivelControlador.instance.
        textVidas.text = jugadorControlVidas.instance.vidasActuales.ToString();
    }
    public void actualizarContadorMonedasUI()
    {
        textMonedas.text = nivelControlador.instance.monedasRecolectadas.ToString();
    }
    public void actualizarContadorGemasUI()
    {
        textGemas.text = nivelControlador.instance.gemasRecolectadas.ToString();
    }
    /// <summary>
    /// When the result is hidden its text is still updated here, it just stays invisible.
    /// </summary>
    public void actualizarOperacionMatematicaUI()
    {
        textMultiplicando.text = nivelControlador.instance.multiplicando.ToString();
        textMultiplicador.text = nivelControlador.instance.multiplicador.ToString();
        textResultado.text = nivelControlador.instance.resultado.ToString();
    }
    /// <summary>
    /// Clearing the opposite flag stops a fade already under way, so the image turns back from its
    /// current alpha instead of jumping.
    /// </summary>
    public void funcionMostrarFondoNegro()
    {
        mostrarFondoNegro = true;
        ocultarFondoNegro = false;
    }
    public void funcionOcultarFondoNegro()
    {
        ocultarFondoNegro = true;
        mostrarFondoNegro = false;
    }
    public void deshabilitarBotonSiguiente()
    {
        btnSiguiente = GetComponent<Button>();
    }
    public void habilitarBotonSiguiente()
    {
        btnSiguiente = GetComponent<Button>();
    }
    /// <summary>
    /// These buttons are hidden at start, and nothing in this class shows them again.
    /// </summary>
    private void ocultarBotonesDeLaInterfaz()
    {
        botonMoverAlaIzquierda.gameObject.SetActive(false);
        botonMoverAbajo.gameObject.SetActive(false);
        botonMoverAlaDerecha.gameObject.SetActive(false);
        botonMoverArriba.gameObject.SetActive(false);
        botonDefensa.gameObject.SetActive(false);
    }
}
