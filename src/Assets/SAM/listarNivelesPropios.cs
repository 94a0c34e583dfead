/*
 * Lists the player's own levels as selectable rows. The rows come from JSON files at the top of
 * the persistent data path and, for a logged-in user with a connection, from the server's list for
 * that user. Start disables the play, edit and delete buttons and calls LoadLevels. Without a
 * stored user, it lists local files and asks the player to log in. LoadRemoteLevels merges server
 * entries into the local set by name, keeps the newer of each pair, writes new or newer ones to
 * disk and redraws. Selecting a row stores its name in PlayerPrefs and enables all three buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Networking;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using TMPro;

public class listarNivelesPropios : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one other scripts reach.
    /// </summary>
    public static listarNivelesPropios instance;
    public GameObject scrollViewContent; // Content donde se listarán los niveles
    public ScrollRect velocidadScrollRect; // velocidad a la que se mueve el scrool
    public GameObject levelButtonPrefab; // Prefab original a instanciar en el scrollViewContent
    public string levelName;
    private string levelsDirectory;
    private string nombreDelNivelSeleccionado;
    private GameObject selectedLevelButton;
    /// <summary>
    /// Filled from PlayerPrefs in LoadLevels and posted as correoUsuario; only a non-empty value
    /// leads to a server request.
    /// </summary>
    public string correoRegistrado = "";
    public GameObject[] prefabs;
    public TextMeshProUGUI textoNotificacionesSobreNivelesCreados;
    public TextMeshProUGUI textoNotificacionesNivelesCreados;
    public Button botonJugarNivelCreado; // Referencia al botón
    public Button botonEditarNivelCreado; // Referencia al botón
    public Button botonEliminarNivelCreado; // Referencia al botón
    /// <summary>
    /// Recounted on every DisplayLevels call.
    /// </summary>
    public int cantidadDeNivelesCreados;
    public string URL_DEL_SERVIDOR = "https://niveles.example/scripts/sam/get-niveles-propios.php";
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        textoNotificacionesNivelesCreados.text = $"Cargando Niveles ...";
        velocidadScrollRect.scrollSensitivity = 25f; // Nueva velocidad de desplazamiento
        cantidadDeNivelesCreados = 0;
        // Play, edit and delete all stay off until SelectLevel runs.
        botonJugarNivelCreado.interactable = false;
        botonEditarNivelCreado.interactable = false;
        botonEliminarNivelCreado.interactable = false;
        // Levels live directly in this folder; nothing here creates it, and LoadLevels only checks
        // that it exists.
        levelsDirectory = Application.persistentDataPath; // Definir levelsDirectory
        LoadLevels();
    }
    /// <summary>
    /// Only a stored non-empty user with a working connection reaches the server. An empty or
    /// missing user gets a login prompt plus the local files, and being offline gives the local
    /// files alone. Old rows are destroyed first, taking effect at the end of the frame.
    /// </summary>
    public void LoadLevels()
    {
        cantidadDeNivelesCreados = 0;
        string[] levelFiles = new string[0];
        // Limpiar el contenido previo
        foreach (Transform child in scrollViewContent.transform)
        {
            Destroy(child.gameObject);
        }
        if (!Directory.Exists(levelsDirectory))
        {
            textoNotificacionesSobreNivelesCreados.text = $"No es posible cargar niveles";
            return;
        }
        // Obtener archivos de niveles desde el directorio local
        levelFiles = Directory.GetFiles(levelsDirectory, "*.json");
        if (PlayerPrefs.HasKey("usuario"))
        {
            correoRegistrado = PlayerPrefs.GetString("usuario");
            if (correoRegistrado == "" || correoRegistrado == null)
            {
                textoNotificacionesNivelesCreados.text = $"Inicia sesion, para validar, si tienes niveles guardados en la nube";
                LoadLocalLevels(levelFiles);
                return;
            }
            if (correoRegistrado != "")
            {
                if (wifiValidador.instance.VerificarEstadoConexion())
                {
                    textoNotificacionesNivelesCreados.text = $"Cargando Niveles ...";
                    StartCoroutine(LoadRemoteLevels(levelFiles));

                }
                else
                {
                    LoadLocalLevels(levelFiles);
                    return;
                }
            }
        }
        else
        {
            textoNotificacionesNivelesCreados.text = $"Inicia sesion, para validar si tienes niveles adicionales guardados en la nubee";
            LoadLocalLevels(levelFiles);
            return;
        }
    }
    /// <summary>
    /// Sends the user to the server and merges the returned levels into the local set by name. A
    /// failed request, a body that isn't JSON, or any exception during the merge all end in a
    /// local-only listing.
    /// </summary>
    IEnumerator LoadRemoteLevels(string[] localLevelFiles)
    {
        int cantidadDeNiveles = 0;
        WWWForm form = new WWWForm();
        form.AddField("correoUsuario", this.correoRegistrado);
        using (UnityWebRequest www = UnityWebRequest.Post("https://niveles.example/scripts/sam/get-niveles-propios.php", form))
        {
            yield return www.SendWebRequest();
            // Connection and HTTP errors both arrive as a non-success result.
            if (www.result != UnityWebRequest.Result.Success)
            {
                textoNotificacionesNivelesCreados.text = "Error al obtener niveles remotos";
                LoadLocalLevels(localLevelFiles); // Cargar niveles locales si falla la obtención remota
                yield break;
            }
            string levelListJson = www.downloadHandler.text;
            if (IsValidJson(levelListJson))
            {
                try
                {
                    // Needs a niveles array. A body such as {} passes IsValidJson, leaves the list
                    // null and makes the loop throw, which the catch turns into a local relist.
                    LevelList levelList = JsonConvert.DeserializeObject<LevelList>(levelListJson);
                    List<LevelData> levelsRemotos = levelList.niveles;
                    // This call already draws the local rows; the merged set redraws them further
                    // down.
                    Dictionary<string, LevelData> localLevelsDictionary = LoadLocalLevels(localLevelFiles);
                    foreach (var remoteLevel in levelsRemotos)
                    {
                        if (localLevelsDictionary.ContainsKey(remoteLevel.nombre))
                        {
                            // Fallbacks replace unparsable timestamps, and the local fallback is
                            // the earlier one. When neither parses, the server copy is treated as
                            // newer and written to disk.
                            DateTime localTimestampParse = ParseDate(localLevelsDictionary[remoteLevel.nombre].timestampAlmacenadoLocalmente,"2024-01-01 00:00:00");
                            DateTime remoteTimestampParse = ParseDate(remoteLevel.fecha_actualizacion,"2025-01-01 00:00:00");
                            // Ties keep the local copy; only a later server timestamp replaces it.
                            if (remoteTimestampParse > localTimestampParse)
                            {
                                // El nivel remoto es más reciente, guardarlo localmente y actualizar el diccionario
                                SaveLevelLocally(remoteLevel);
                                // The dictionary is updated even if the write was skipped, so the
                                // level still shows until the next reload.
                                localLevelsDictionary[remoteLevel.nombre] = remoteLevel;
                            }
                        }
                        else
                        {
                            // Nivel remoto no está en local, guardarlo localmente y añadirlo al diccionario
                            SaveLevelLocally(remoteLevel);
                            localLevelsDictionary.Add(remoteLevel.nombre, remoteLevel);
                        }
                        // Counts every server entry, replaced or not; zero means the server sent
                        // an empty list.
                        cantidadDeNiveles++;
                    }
                    if (cantidadDeNiveles == 0)
                    {
                        textoNotificacionesNivelesCreados.text = "Tus niveles locales";
                    }
                    else
                    {
                        textoNotificacionesNivelesCreados.text = "Tus niveles locales y en la nube";
                    }
                    DisplayLevels(localLevelsDictionary.Values);
                }
                catch (Exception jsonEx)
                {
                    // Reached by any exception in the merge, such as a null list or name, or a
                    // failed write, and not only by deserialization errors.
                    Debug.LogError("Error al deserializar el JSON: " + jsonEx.Message);
                    textoNotificacionesNivelesCreados.text = "Error al procesar los niveles remotos";
                    LoadLocalLevels(localLevelFiles);
                }
            }
            else
            {
                textoNotificacionesNivelesCreados.text = "Tus niveles locales.";
                LoadLocalLevels(localLevelFiles);
            }
        }
    }
    /// <summary>
    /// Parses with the current culture; a missing or unreadable value, such as a level file without
    /// a timestamp, yields the default instead.
    /// </summary>
    private DateTime ParseDate(string dateString, string defaultDateString)
    {
        DateTime date;
        if (DateTime.TryParse(dateString, out date))
        {
            return date;
        }
        else
        {
            return DateTime.Parse(defaultDateString);
        }
    }
    /// <summary>
    /// Reads each file as NestedJson and keys it by file name without extension, then draws the
    /// result. Files that deserialize to null are skipped with a message, while malformed JSON
    /// throws from here.
    /// </summary>
    Dictionary<string, LevelData> LoadLocalLevels(string[] levelFiles)
    {
        var localLevelsDictionary = new Dictionary<string, LevelData>();
        foreach (var filePath in levelFiles)
        {
            var levelJson = File.ReadAllText(filePath);
            NestedJson data = JsonConvert.DeserializeObject<NestedJson>(levelJson);
            if (data != null)
            {
                var levelData = new LevelData
                {
                    nombre = Path.GetFileNameWithoutExtension(filePath),
                    objects = data.objects,
                    timestampAlmacenadoLocalmente = data.timestampAlmacenadoLocalmente
                };
                localLevelsDictionary.Add(levelData.nombre, levelData);
            }
            else
            {
                textoNotificacionesNivelesCreados.text = $"No se pudo deserializar el archivo del nivel";
            }
        }
        DisplayLevels(localLevelsDictionary.Values);
        return localLevelsDictionary;
    }
    void SaveLevelLocally(LevelData levelData)
    {
        // The level name comes from the server, so the resulting path is checked before anything
        // is written.
        var filePath = Path.Combine(levelsDirectory, levelData.nombre + ".json");
        if (!EstaDentroDelDirectorio(levelsDirectory, filePath))
        {
            return;
        }
        // Writes only the nested json object; on the next load, the name comes from the file name
        // and the timestamp from this object.
        var jsonData = JsonConvert.SerializeObject(levelData.json);
        File.WriteAllText(filePath, jsonData);
    }
    /// <summary>
    /// Resolves both paths and requires the file to start with the folder plus a separator. For
    /// example, a name of ../x resolves outside the folder and is refused, and a sibling folder
    /// whose name merely begins the same way does not match. Comparison is ordinal, so case
    /// matters.
    /// </summary>
    private static bool EstaDentroDelDirectorio(string directorio, string ruta)
    {
        string baseCompleta = Path.GetFullPath(directorio).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string rutaCompleta = Path.GetFullPath(ruta);
        return rutaCompleta.StartsWith(baseCompleta, StringComparison.Ordinal);
    }
    /// <summary>
    /// Clears and rebuilds one row per level, ordered by name with the default comparer, then sets
    /// the count message. An empty list also turns off all three action buttons.
    /// </summary>
    void DisplayLevels(IEnumerable<LevelData> levels)
    {
        cantidadDeNivelesCreados = 0;
        // Limpiar el contenido previo
        foreach (Transform child in scrollViewContent.transform)
        {
            Destroy(child.gameObject);
        }
        // foreach gives each iteration fresh levelButton and levelData variables, so each click
        // listener refers to its own row.
        foreach (var levelData in levels.OrderBy(level => level.nombre))
        {
            // Instanciar el prefab del botón
            GameObject levelButton = Instantiate(levelButtonPrefab, scrollViewContent.transform);
            levelButton.transform.SetParent(scrollViewContent.transform, false);
            // Configurar el nombre del nivel en el botón
            levelButton.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text = levelData.nombre;
            // Ajustar el RectTransform para estirar a lo ancho completo
            RectTransform buttonRectTransform = levelButton.GetComponent<RectTransform>();
            buttonRectTransform.anchorMin = new Vector2(0, buttonRectTransform.anchorMin.y); // Estirar a lo ancho
            buttonRectTransform.anchorMax = new Vector2(1, buttonRectTransform.anchorMax.y); // Estirar a lo ancho
            buttonRectTransform.offsetMin = new Vector2(0, buttonRectTransform.offsetMin.y); // Sin márgenes
            buttonRectTransform.offsetMax = new Vector2(0, buttonRectTransform.offsetMax.y); // Sin márgenes
            // The horizontal anchors span the content, so an x of 0 gives full width; the height
            // is 143.
            buttonRectTransform.sizeDelta = new Vector2(0, 143); // Ajustar la altura según sea necesario
            // Añadir listener al botón para cargar el nivel
            levelButton.GetComponent<Button>().onClick.AddListener(() => SelectLevel(levelButton, levelData.nombre));
            cantidadDeNivelesCreados++;
        }
        // One gives the singular text and more the plural; zero leaves nothing selectable, so the
        // buttons are disabled.
        if (cantidadDeNivelesCreados == 1)
        {
            textoNotificacionesSobreNivelesCreados.text = $"Tienes " + cantidadDeNivelesCreados.ToString() + " nivel creado.";
        }
        else if (cantidadDeNivelesCreados > 1)
        {
            textoNotificacionesSobreNivelesCreados.text = $"Tienes " + cantidadDeNivelesCreados.ToString() + " niveles creados.";
        }
        else
        {
            textoNotificacionesSobreNivelesCreados.text = $"NO tienes niveles creados.";
            botonJugarNivelCreado.interactable = false;
            botonEditarNivelCreado.interactable = false;
            botonEliminarNivelCreado.interactable = false;
        }
    }
    /// <summary>
    /// Takes the name from the row's label text, which equals levelName, and stores it in
    /// PlayerPrefs for the play and edit flows. A previous row destroyed by a relist compares equal
    /// to null and is skipped.
    /// </summary>
    void SelectLevel(GameObject levelButton, string levelName)
    {
        if (selectedLevelButton != null)
        {
            DeselectLevel(selectedLevelButton);
        }
        nombreDelNivelSeleccionado = levelButton.transform.Find("nombreNivel").GetComponent<TextMeshProUGUI>().text;
        PlayerPrefs.SetString("constructor_nombre_del_nivel", nombreDelNivelSeleccionado);
        botonJugarNivelCreado.interactable = true;
        botonEditarNivelCreado.interactable = true;
        botonEliminarNivelCreado.interactable = true;
        selectedLevelButton = levelButton;
        HighlightLevel(levelButton);
    }
    /// <summary>
    /// Does nothing to rows lacking an Image component.
    /// </summary>
    void HighlightLevel(GameObject levelButton)
    {
        Image img = levelButton.GetComponent<Image>();
        if (img != null)
        {
            img.color = Color.yellow;
        }
    }
    void DeselectLevel(GameObject levelButton)
    {
        Image img = levelButton.GetComponent<Image>();
        if (img != null)
        {
            img.color = Color.white;
        }
    }
    // Validador de formato JSON
    bool IsValidJson(string strInput)
    {
        // Cheap shape check before the full parse. Text not wrapped in matching braces or brackets
        // is rejected outright, and text with the right ends but bad content fails in
        // JToken.Parse.
        strInput = strInput.Trim();
        if ((strInput.StartsWith("{") && strInput.EndsWith("}")) ||
            (strInput.StartsWith("[") && strInput.EndsWith("]")))
        {
            try
            {
                JToken.Parse(strInput);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Server entries fill nombre, json and fecha_actualizacion; local ones built in
    /// LoadLocalLevels fill nombre, objects and timestampAlmacenadoLocalmente.
    /// </summary>
    [System.Serializable]
    public class LevelData
    {
        public string nombre { get; set; }
        public NestedJson json { get; set; }
        public string fecha_actualizacion { get; set; }
        public string timestampAlmacenadoLocalmente { get; set; }
        public List<ObjectData> objects { get; set; }
    }
    [System.Serializable]
    public class LevelList
    {
        public List<LevelData> niveles { get; set; }
    }
    /// <summary>
    /// The on-disk level format written by SaveLevelLocally and read by LoadLocalLevels.
    /// </summary>
    public class NestedJson
    {
        public List<ObjectData> objects { get; set; }
        public string timestampAlmacenadoLocalmente { get; set; }
    }
    /// <summary>
    /// A placed object: its prefab name, x/y position and sprite name.
    /// </summary>
    public class ObjectData
    {
        public string prefabName { get; set; }
        public Position position { get; set; }
        public string spriteName { get; set; }
    }
    public class Position
    {
        public float x { get; set; }
        public float y { get; set; }
    }
}
