/*
 * Lists the saved .json levels in the persistent data folder as buttons in a scroll view, and
 * tracks which one the player picked. Start disables the play, edit and delete buttons and then
 * calls LoadLevels, which rebuilds the list and the count message. Clicking a button runs
 * SelectLevel, which stores the name in PlayerPrefs, enables the three buttons and recolours the
 * old and new selection. Awake publishes the component through the static instance field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using TMPro;

public class LevelSelector : MonoBehaviour
{
    public static LevelSelector instance;
    public GameObject scrollViewContent;
    public ScrollRect velocidadScrollRect; // Añadido para velocidad del scroll. Asigna esto en el Inspector.
    public GameObject levelButtonPrefab;
    public string levelName;
    private string levelsDirectory;
    /// <summary>
    /// Name read from the clicked button's label; also saved under the PlayerPrefs key
    /// constructor_nombre_del_nivel.
    /// </summary>
    private string nombreDelNivelSeleccionado;
    private GameObject selectedLevelButton; // Para rastrear el botón del nivel seleccionado
    public GameObject[] prefabs;
    public TextMeshProUGUI textoNotificacionesSobreNivelesCreados;
    public Button botonJugarNivelCreado;
    public Button botonEditarNivelCreado;
    public Button botonEliminarNivelCreado;
    /// <summary>
    /// Reset and recounted by each LoadLevels call; it picks the singular, plural or empty message.
    /// </summary>
    public int cantidadDeNivelesCreados;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        velocidadScrollRect.scrollSensitivity = 25f; // Ajusta este valor según la velocidad deseada.
        cantidadDeNivelesCreados = 0;
        botonJugarNivelCreado.interactable = false;
        botonEditarNivelCreado.interactable = false;
        botonEliminarNivelCreado.interactable = false;
        levelsDirectory = Application.persistentDataPath;
        LoadLevels();
    }
    public void LoadLevels()
    {
        cantidadDeNivelesCreados = 0;


        // Removes the old buttons first so repeated calls don't duplicate entries; Destroy takes
        // effect at the end of the frame, so the old children still exist while the new ones are
        // added.
        foreach (Transform child in scrollViewContent.transform)
        {
            Destroy(child.gameObject);
        }

        // Returns with the count at zero and the three buttons left in whatever state they already
        // had.
        if (!Directory.Exists(levelsDirectory))
        {
            textoNotificacionesSobreNivelesCreados.text = "No es posible cargar niveles";
            Debug.LogWarning("El directorio de niveles no existe.");
            return;
        }

        string[] files = Directory.GetFiles(levelsDirectory, "*.json");
        foreach (string filePath in files)
        {
            levelName = Path.GetFileNameWithoutExtension(filePath);
            GameObject levelButton = Instantiate(levelButtonPrefab, scrollViewContent.transform);
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position.
            levelButton.transform.SetParent(scrollViewContent.transform, false);
            levelButton.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text = levelName;
            RectTransform buttonRect = levelButton.GetComponent<RectTransform>();
            // Stretches the button across the full content width with no side margins; sizeDelta
            // then adds no width beyond the anchors and fixes the height at 143.
            buttonRect.anchorMin = new Vector2(0, buttonRect.anchorMin.y);
            buttonRect.anchorMax = new Vector2(1, buttonRect.anchorMax.y);
            buttonRect.offsetMin = new Vector2(0, buttonRect.offsetMin.y);
            buttonRect.offsetMax = new Vector2(0, buttonRect.offsetMax.y);
            buttonRect.sizeDelta = new Vector2(0, 143); // Ajusta la altura a 143 px
            // Each click passes its own button object, whose label SelectLevel reads to get the
            // level name.
            levelButton.GetComponent<Button>().onClick.AddListener(() => SelectLevel(levelButton, levelName));
            cantidadDeNivelesCreados = cantidadDeNivelesCreados + 1;
        }
        // A count of 1 gives the singular message, above 1 the plural one, and 0 the empty message
        // along with disabled buttons.
        if (cantidadDeNivelesCreados == 1)
        {
            textoNotificacionesSobreNivelesCreados.text = "Tienes " + cantidadDeNivelesCreados + " nivel creado.";
        }
        else
        {
            if (cantidadDeNivelesCreados > 1)
            {
                textoNotificacionesSobreNivelesCreados.text = "Tienes " + cantidadDeNivelesCreados + " niveles creados.";
            }
            else
            {
                textoNotificacionesSobreNivelesCreados.text = "NO tienes niveles creados.";
                botonJugarNivelCreado.interactable = false;
                botonEditarNivelCreado.interactable = false;
                botonEliminarNivelCreado.interactable = false;

            }
        }
    }

    /// <summary>
    /// Unhighlights the previous button, then records, logs and saves the chosen name before
    /// enabling the buttons and highlighting the new one.
    /// </summary>
    void SelectLevel(GameObject levelButton, string levelName)
    {
        // Deseleccionar el nivel anterior si existe
        if (selectedLevelButton != null)
        {
            DeselectLevel(selectedLevelButton);
        }

        // Obtener el texto del nivel del botón seleccionado y mostrarlo de alguna manera, por ejemplo, en la consola
        string levelText = levelButton.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text;
        nombreDelNivelSeleccionado = levelText;
        Debug.Log("nivel  SELECCIONADO : " + nombreDelNivelSeleccionado);
        // PlayerPrefs keeps the value across scenes and sessions.
        PlayerPrefs.SetString("constructor_nombre_del_nivel", nombreDelNivelSeleccionado);

        botonJugarNivelCreado.interactable = true;
        botonEditarNivelCreado.interactable = true;
        botonEliminarNivelCreado.interactable = true;

        selectedLevelButton = levelButton;

        HighlightLevel(levelButton);
    }
    /// <summary>
    /// A yellow background marks the selection; buttons without an Image are left unchanged.
    /// </summary>
    void HighlightLevel(GameObject levelButton)
    {
        Image backgroundImage = levelButton.GetComponent<Image>();
        if (backgroundImage != null)
        {
            backgroundImage.color = Color.yellow;
        }
    }
    /// <summary>
    /// Sets the background back to white, the colour of an unselected button.
    /// </summary>
    void DeselectLevel(GameObject levelButton)
    {
        Image backgroundImage = levelButton.GetComponent<Image>();
        if (backgroundImage != null)
        {
            backgroundImage.color = Color.white;
        }
    }
}
