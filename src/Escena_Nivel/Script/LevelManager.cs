using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;
using TMPro;
using System.Text;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    public string juegoEnModoConstructor="no";
    public string nombreConElQueSeGuardaElNuevoNivel="";


    public GameObject[] prefabs;

    public int numeroDeTablaHaConstruir=2;
    public string juegoEnModoDemo="si";

    private float tiempoInicial = 120f;

    public string seVisualizaPanelDeRepaso="no";
    public float growDuration = 0.5f;
    private string nombreNivelConstruidoParaJugar="";

    public string juegaVisualizandoElResultado="on";
    public string correoRegistrado="";

    private string nombreEscenaACargar;
    public float velocidadOcultamientoFondoNegro;
    public bool mostrarFondoNegro;
    public bool ocultarFondoNegro;
    public Image fondoNegro;
    public GameObject contenedorFondoNegro;
    public GameObject botonAbrirPanel;

    public GameObject botonGuardar;
    public GameObject botonSalir;
    public GameObject botonDesplazamientoDerecho;
    public GameObject botonDesplazamientoIzquierdo;

    public Transform objetivoASegir;
    public float minAlturaCam;
    private Vector2 ultimaPosicionDeLaCamara;

    public Button botonPausa;
    public Button botonSalto;
    public Button botonDefensa;
    public Button botonCaminaDerecha;
    public Button bontonAgacharse;
    public Button botonCaminaIzquierda;
    public Image imagenVidas;
    public Image imagenHielo;
    public Image imagenMonedas;
    public TextMeshProUGUI textoNombreDelNivel;
    public TextMeshProUGUI textoVidas;
    public TextMeshProUGUI textoHielo;
    public TextMeshProUGUI textoMonedas;
    public TextMeshProUGUI textoTablaSeleccionada;
    public TextMeshProUGUI textoMultiplicando;
    public TextMeshProUGUI textoSignoMultiplicacion;
    public TextMeshProUGUI textoMultiplicador;
    public TextMeshProUGUI textoIgual;
    public TextMeshProUGUI textoResultado;
    public TextMeshProUGUI textoTablaHaConstruir;

    public GameObject scrollViewSuelos;
    public GameObject scrollViewPlataformas;
    public GameObject scrollViewComplementos;
    public GameObject scrollViewDecoradores;
    public GameObject scrollViewResultados;
    public GameObject scrollViewEnemigos;
    public GameObject scrollViewImagenDeFondo;

    public ScrollRect velocidadScrollRectSuelos;
    public ScrollRect velocidadScrollRectPlataformas;
    public ScrollRect velocidadScrollRectComplementos;
    public ScrollRect velocidadScrollRectDecoradores;
    public ScrollRect velocidadScrollRectResultados;
    public ScrollRect velocidadScrollRectEnemigos;
    public ScrollRect velocidadScrollRectImagenDeFondo;

    public GameObject contentScrollSuelos;
    public GameObject contentScrollPlataformas;
    public GameObject contentScrollComplementos;
    public GameObject contentScrollDecoradores;
    public GameObject contentScrollMultiplicadores;
    public GameObject contentScrollEnemigos;
    public GameObject contentScrollFondos;
    public GameObject contentScrollResultados;

    public GameObject objetoImagenDeFondo;
    public Sprite bgDesierto;
    public Sprite bgCementerio;
    public Sprite bgBosque;
    public Sprite bgGranja;
    public Sprite bgNieve;
    public Sprite bgAzul;
    public Sprite bgBosque2;
    public Sprite bgCieloMorado;
    public Sprite bgDegradadoAzul;
    public Sprite bgDegradadoNaranja;
    public TextMeshProUGUI textoNotificaciones;

    private float tiempoRestante;

    public TextMeshProUGUI textMeshPro;

    public GameObject panelMultiplicacionDeRepaso;
    public GameObject textoConteoRegresivo;
    private Coroutine conteoCoroutine;

    public RectTransform panelRectTransform;
    public RectTransform panelRectTransform2;

    public TextMeshProUGUI txtMultiplicando;
    public TextMeshProUGUI txtMultiplicador;
    public TextMeshProUGUI txtResultado;
    public TMP_InputField inputResultado;

    public int valorAleatorioMultiplicando;
    public int valorResultadoCorrecto;

    public Button botonValidarRespuesta;

    public GameObject panelResumen;
    public int respuestasDeRepasoAcertadas;
    public int respuestasDeRepasoFallidas;
    public TextMeshProUGUI textoAciertos;
    public TextMeshProUGUI textoFallas;

    public float tiempoDelNivel;
    public string tipoDePlataforma;

    private int segundosTranscurridos;

    public GameObject panelOpcionesDeGuardado;
    public GameObject txtInformacionGuardadoEnLaNube;
    public GameObject sliderPermisosNivel;
    public Sprite fondoGris;
    public Slider sliderVisibilidadNivel;
    public string correoUsuarioRegistrado="";
    public string guardarNivelEnLaNube="no";
    public string visualizacionDelNivelGuardado="privado";
    public string panelOpcionesDeGuardadoVisible="no";
    private string timestamp = DateTime.UtcNow.ToString("o");
    string serverUrl = "https://servidor-juego.example/scripts/guardar-nivel.php";
    public string tipoDeNivelCargado="propio";
    private string directorioNivelesCompartidos;

    public void Awake()
    {
        instance = this;

    }

    // Start is called before the first frame update
    void Start()
    {
        respuestasDeRepasoAcertadas=0;
        respuestasDeRepasoFallidas=0;
        tiempoDelNivel=0;
        segundosTranscurridos=0;
        inputResultado.characterLimit=3;
        validarSiEstaEnModoDemo();
        validarTipoDePlataforma();
        textoNotificaciones.text ="";//definiendo que por defecto se encuentra vacío el texto de las notificaciones en la parte superior del panel.

        //asignar la velocidad del scroll
        velocidadScrollRectSuelos.scrollSensitivity = 30f;
        velocidadScrollRectPlataformas.scrollSensitivity = 30f;
        velocidadScrollRectComplementos.scrollSensitivity = 30f;
        velocidadScrollRectDecoradores.scrollSensitivity = 30f;
        velocidadScrollRectResultados.scrollSensitivity = 30f;
        velocidadScrollRectEnemigos.scrollSensitivity = 30f;
        velocidadScrollRectImagenDeFondo.scrollSensitivity = 30f;

        validarSiEstaEnModoConstructor();
        if (juegoEnModoConstructor=="no")
        {
            cargarNivelEnModoJuego();
        }
        else
        {
            CargarNivelEnModoConstructor();
        }

        // Cargar asset, esto es cuando el usuario esta en el juego, viene del menú constructor o del menú cargar

        if(PlayerPrefs.HasKey("constructor_nombre_del_nivel")){
             nombreNivelConstruidoParaJugar=PlayerPrefs.GetString("constructor_nombre_del_nivel");
                textoNombreDelNivel.text="Nombre del nivel: "+nombreNivelConstruidoParaJugar;
                LoadLevel(nombreNivelConstruidoParaJugar);
        }

        if(PlayerPrefs.HasKey("numero_de_tabla_a_construir"))
        {
            numeroDeTablaHaConstruir=PlayerPrefs.GetInt("numero_de_tabla_a_construir");
        }

        if(juegoEnModoConstructor=="si")//en esta linea de codigo controlo que no aparezca el panel de repaso mientras construyo el nivel,
        {//además controlo que no vea el conteo redistico de respuestas acertadas y fallidas mientras construyo el nivel.

            seVisualizaPanelDeRepaso ="no";

            textoConteoRegresivo.SetActive(true);

            tiempoRestante=tiempoInicial;

            IniciarConteoRegresivoVerPanelMultiplicacion();
        }
        else//si el juego está en modo juego entones se ocultan los puentes asignados a cada operación de multiplicacion
        {

             textoConteoRegresivo.SetActive(false);

            inactivarPuentes();

        }
    }

    private void Update()
    {
        tiempoDelNivel+=Time.deltaTime;
        segundosTranscurridos = Mathf.FloorToInt(tiempoDelNivel); // Tiempo en segundos, convierte la variable de tipo flotante en entera, desde entero es más sencillo de enviar al servidor.
        
    }

    //guardar informacion en el dispositivo
    public void guardarNivel(string fileName)
    {
        convertirDataTime();

        panelOpcionesDeGuardadoVisible="no";
        //reiniciar conteo
        ReiniciarConteo();
        panelOpcionesDeGuardado.SetActive(false);

        LevelData levelData = new LevelData();
         //Guardar el build del asset

        foreach (Transform child in transform)
        {
            LevelObject levelObject = new LevelObject
            {
                prefabName = child.name.Replace("(Clone)", "").Trim(),
                position = child.position
            };
            if (child.name=="imagenDeFondo")
            {
                SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
                if (spriteRenderer != null)
                {
                    levelObject.spriteName = spriteRenderer.sprite != null ? spriteRenderer.sprite.name : null;
                }
            }
            levelData.objects.Add(levelObject);
        }
        //en esta parte le asignamos la fecha y hora en la que se guardó este nivel.
        levelData.timestampAlmacenadoLocalmente=timestamp;
        
        string json = JsonUtility.ToJson(levelData, true);
        
        File.WriteAllText(GetFilePath(fileName), json);

        //Guardar el build del asset en el servidor

        if (guardarNivelEnLaNube == "si")
        {
            if (wifiValidador.instance.VerificarEstadoConexion()==true )
            {
                guardarNivelCreadoEnLaNube(json);
            }
            else//si no hay conexion entonces le informo al jugador que solo se guardará localmente en el
            {
                    textoNotificaciones.text="Nivel guardado localmente.";
            }
        }
        else
        {
            textoNotificaciones.text="Nivel guardado localmente.";
        }
        StartCoroutine(ocultarNotificacion(4f));
    }

    // Cargar información del dispositivo
    public void LoadLevel(string fileName)
    {
        string path = GetFilePath(fileName);

        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            LevelData levelData = JsonUtility.FromJson<LevelData>(json);

            Transform jugador = null;

            foreach (var levelObject in levelData.objects)
            {
                // Cargamos el sprite de la imagen de fondo si el objeto que estoy construyendo es el fondo del nivel
                if (levelObject.prefabName=="imagenDeFondo")
                {
                    CambiarSpriteImagenDeFondo(levelObject.spriteName);
                }
                GameObject prefab = Array.Find(prefabs, p => p.name == levelObject.prefabName);

                if (prefab != null)
                {
                    GameObject instance = Instantiate(prefab, levelObject.position, Quaternion.identity, transform);
                    modificarBoxCollider(instance);//configurando según el modo de juego.
                    
                    ocultarElSpriteUsadoParaQuitarEnemigosDeLaEscena(instance);
                    modificarSpriteLimitesPlataformasMoviles(instance);
                    inactivarValorDeLaRespuesta(instance);

                    if (instance.name=="Jugador")
                    {
                        jugador=instance.transform;
                    }
                }
            }

            if (jugador != null)
            {
                objetivoASegir = jugador;
                ultimaPosicionDeLaCamara = new Vector3(objetivoASegir.position.x+1, Mathf.Clamp(objetivoASegir.position.y, minAlturaCam, objetivoASegir.position.y), transform.position.z);
                transform.position = ultimaPosicionDeLaCamara;
            }
        }
    }
    
    //controlador para eliminar un objeto cuando esté en modo contructor.
    public void DeleteObject(GameObject objToDelete)
    {
        // Verificamos si el juego está en modo constructor
        if (juegoEnModoConstructor == "si") 
        {
            // Verificamos que el objeto a eliminar exista
            if (objToDelete != null && objToDelete.transform.parent == transform && panelOpcionesDeGuardadoVisible=="no" && objToDelete.name != "jugador") 
            {
                // Destruimos el objeto de la escena
                Destroy(objToDelete);
            }
        }
    }

    // Getter para señalar la ruta en donde se va a guardar el archivo en formato json
    private string GetFilePath(string fileName)
    {

        //Cuando el usuario va a cargar el activo leo qué tipo de nivel es para poder identificar si debo jalar la información del json de la ruta de nivel propio o nivel compartido
        if (PlayerPrefs.HasKey("tipo_de_nivel_cargado"))
        {
            tipoDeNivelCargado = PlayerPrefs.GetString("tipo_de_nivel_cargado");

            //verificar que tipo de nivel se está cargando, si ese nivel es de los diseñados por le usuario o de los niveles compartidos por la comunidad de jugadores.
            // dependiendo de eso, se almacena en una ruta local en el dispositivo o en otra.
            if(tipoDeNivelCargado == "propio")
            {
                return Path.Combine(Application.persistentDataPath, fileName + ".json");
            }

            else if (tipoDeNivelCargado == "compartido")
            {
                string rutaBase = Application.persistentDataPath;
                directorioNivelesCompartidos = Path.Combine(rutaBase, "compartidos");

                return Path.Combine(directorioNivelesCompartidos, fileName + ".json");

            }
            else{
                 return Path.Combine(Application.persistentDataPath, fileName + ".json");
            }
        }
        else{
            return Path.Combine(Application.persistentDataPath, fileName + ".json");
        }
        
    }

    //validar si hay un nombre registrado en PlayerPrefs - construccion de niveles, este nombre pertence a los niveles que está armando/creando en este momento el usuario
    public void validarSiHayRegistroDeUnNombreParaGuardarElNivel()
    {
        if(PlayerPrefs.HasKey("constructor_nombre_del_nivel"))
        {
            nombreConElQueSeGuardaElNuevoNivel=PlayerPrefs.GetString("constructor_nombre_del_nivel");

            if(!string.IsNullOrEmpty(nombreConElQueSeGuardaElNuevoNivel))
            {
                guardarNivel(nombreConElQueSeGuardaElNuevoNivel);
            }
            else{
                nombreConElQueSeGuardaElNuevoNivel=generarNombreAleatorioParaElNivel();
                guardarNivel(nombreConElQueSeGuardaElNuevoNivel);
            }
            
        }
        else{
            //se genera un nombre aleatorio para el nivel, si este nombre que se genera no es válido también se actuya como si no existiera un nombre para el nuevo nivel.
            nombreConElQueSeGuardaElNuevoNivel=generarNombreAleatorioParaElNivel();


            guardarNivel(nombreConElQueSeGuardaElNuevoNivel);
        }

    }

    //generar nombre para el archivo a guardar en caso tal de que el usuario no le proporcione un nombre válido
    public static string generarNombreAleatorioParaElNivel(){

        string fecha= DateTime.Now.ToString("ddMMyyyy");

        //generar nombre aleatorio para el nivel
        string letras = GenerateRandomLetters(3);//generar 3 letras aleatorias
        string numeros=GenerateRandomNumbers(3);

        string nombreCompleto = fecha+"-"+letras+"-"+numeros;

        return nombreCompleto;

    }

    //genera 3 letras aleatorias para el nombre del nivel en caso tal de que el usuario no proporcine un nombre válido al guardar el nivel
    private static string GenerateRandomLetters(int length)
    {
        System.Random random = new System.Random(); //crea un objeto de la clase Random. LA instancia de esta clase me permite generar un valor aleatorio
        char[] letters = new char[length];//se crea una arreglo vació para almacenar las letras generadas de forma aleatoria.

        for (int i = 0; i < length; i++)
        {
            letters[i] = (char)random.Next('a', 'z' + 1);           
        }
        return new string(letters); // Convierte el arreglo de caracteres (letras) a un string con las letras aleatorias.
    }

    //genera 3 números aleatorios para el nombre del nivel en caso tal de que el usuario no proporcine un nombre válido al guardar el nivel
    private static string GenerateRandomNumbers(int length)
    {
        System.Random random = new System.Random(); //crea un objeto de la clase Random. LA instancia de esta clase me permite generar un valor aleatorio
        char[] numbers = new char[length];//se crea una arreglo vació para almacenar los números generados de forma aleatoria.

        for (int i = 0; i < length; i++)
        {
            numbers[i] = (char)random.Next('0', '9' + 1);           
        }
        return new string(numbers); // Convierte el arreglo de caracteres (números) a un string con los números aleatorios.
    }
    public void validarSiEstaEnModoConstructor()
    {
         if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor=PlayerPrefs.GetString("juego_en_modo_constructor");
            
            if(juegoEnModoConstructor=="si")
            {
                juegoEnModoConstructor="si";
            }

            else if(juegoEnModoConstructor=="no")
            {
                juegoEnModoConstructor="no";
            }
        }
        else
        {
            juegoEnModoConstructor="no";
        }
    }
    public void regresarAlMenuPrincipal()
    {
        //envio de respuestas de repaso
        enviarEstadisticasAlServidor();

        panelResumen.SetActive(false);
        textoAciertos.text="0";
        textoFallas.text="0";
        respuestasDeRepasoAcertadas=0;
        respuestasDeRepasoFallidas=0;

            nombreEscenaACargar= "menuPrincipal";
            SceneManager.LoadScene(nombreEscenaACargar);

    }
    //esta corrutina me la piden pero no la uso por ahora.
    public IEnumerator cargarNivel()
    {
        funcionMostrarFondoNegro();
        yield return new WaitForSeconds((1/velocidadOcultamientoFondoNegro) + 0.25f);
        SceneManager.LoadScene(nombreEscenaACargar);
    }
    public void funcionMostrarFondoNegro()
    {
        mostrarFondoNegro=true;
        ocultarFondoNegro=false;
    }

    //cargar botones cuando está en modo constructor
    private void CargarNivelEnModoConstructor()
    {
        //cargar botones cuando se está en modo constructor
        botonAbrirPanel.SetActive(true);
        botonGuardar.SetActive(true);
        botonSalir.SetActive(true);
        botonDesplazamientoDerecho.SetActive(true);
        botonDesplazamientoIzquierdo.SetActive(true);

        ajustarTransparenciaBotones(0.15686275f);
    }
    private void cargarNivelEnModoJuego()
    {
         //cargar botones cuando se está en modo juego
       botonAbrirPanel.SetActive(false);
        botonGuardar.SetActive(false);
        botonSalir.SetActive(false);
        botonDesplazamientoDerecho.SetActive(false);
        botonDesplazamientoIzquierdo.SetActive(false);

        ajustarTransparenciaBotones(0.5882353f);
    }

    //controladores de acciones para los botones superiores en la parte superior izquierda del panel
    public void activarScrollViewSuelos(){

        scrollViewPlataformas.SetActive(false);
        scrollViewComplementos.SetActive(false);
        scrollViewDecoradores.SetActive(false);
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewEnemigos.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);

        scrollViewSuelos.SetActive(true);

        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollSuelos,16);
            textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";
        }
    }
    public void activarScrollViewPlataformas(){

        scrollViewSuelos.SetActive(false);
        scrollViewComplementos.SetActive(false);
        scrollViewDecoradores.SetActive(false);
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewEnemigos.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);

        scrollViewPlataformas.SetActive(true);


        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollPlataformas,15);
             textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";
        }

    }
    public void activarScrollViewComplementos(){

        scrollViewSuelos.SetActive(false);
        scrollViewPlataformas.SetActive(false);
        scrollViewDecoradores.SetActive(false);
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewEnemigos.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);

        scrollViewComplementos.SetActive(true);

        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollComplementos,6);
             textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";

        }
    }
    public void activarScrollViewDecoradores(){

        scrollViewSuelos.SetActive(false);
        scrollViewPlataformas.SetActive(false);
        scrollViewComplementos.SetActive(false);
        
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewEnemigos.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);

        scrollViewDecoradores.SetActive(true);

        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollDecoradores,8);
             textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";
        }
    }
    public void activarScrollViewResultados(){

        scrollViewSuelos.SetActive(false);
        scrollViewPlataformas.SetActive(false);
        scrollViewComplementos.SetActive(false);
        scrollViewDecoradores.SetActive(false);
        scrollViewEnemigos.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);
       
        scrollViewResultados.SetActive(true);
    }

    public void activarScrollViewEnemigos()
    {
        scrollViewSuelos.SetActive(false);
        scrollViewPlataformas.SetActive(false);
        scrollViewComplementos.SetActive(false);
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewDecoradores.SetActive(false);
        scrollViewImagenDeFondo.SetActive(false);

        scrollViewEnemigos.SetActive(true);

        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollEnemigos,2);
             textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";
        }
    }

    public void activarScrollViewImagenDeFondo()
    {
        scrollViewSuelos.SetActive(false);
        scrollViewPlataformas.SetActive(false);
        scrollViewComplementos.SetActive(false);
        scrollViewResultados.SetActive(false);
        textoTablaHaConstruir.text="";
        scrollViewDecoradores.SetActive(false);
        scrollViewEnemigos.SetActive(false);


        scrollViewImagenDeFondo.SetActive(true);

        if(juegoEnModoDemo=="si")
        {
            deshabilitarBotones(contentScrollFondos,3);
             textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";

        }
    }
    public void ajustarTransparenciaBotones(float transparencia)
    {
        //Botones Superiores

        //acceder al componente image de los botones, también aplica para colocar o asignar el texto
        Image botonPausaImage=botonPausa.GetComponent<Image>();
        Image botonSaltoImage=botonSalto.GetComponent<Image>();
        Image botonDefensaImage=botonDefensa.GetComponent<Image>();
        Image botonCaminaDerechaImage=botonCaminaDerecha.GetComponent<Image>();
        Image bontonAgacharseImage=bontonAgacharse.GetComponent<Image>();
        Image botonCaminaIzquierdaImage=botonCaminaIzquierda.GetComponent<Image>();
        Image imagenVidasImage=imagenVidas.GetComponent<Image>();
        Image imagenHieloImage=imagenHielo.GetComponent<Image>();
        Image imagenMonedasImage=imagenMonedas.GetComponent<Image>();

        Color colorTextoVidas = textoVidas.color;
        Color colorTextoHielo = textoHielo.color;
        Color colorTextoMonedas = textoMonedas.color;
        Color colorTextoTablaSeleccionada=textoTablaSeleccionada.color;

        //aseder a la imagen de los botones superiores
        Color colorboton = botonPausaImage.color; //acceder al color de la imagen asignada al boton
        Color colorBotonSalto = botonSaltoImage.color;
        Color colorBotonDefensa = botonDefensaImage.color;
        Color colorBotonCaminaDerecha = botonCaminaDerechaImage.color;
        Color colorbontonAgacharse = bontonAgacharseImage.color;
        Color colorbontonCaminaIzquierda = botonCaminaIzquierdaImage.color;
        Color colorImagenVidas = imagenVidasImage.color;
        Color colorImagenHielo = imagenHieloImage.color;
        Color colorImagenMonedas = imagenMonedasImage.color;

        colorboton.a = transparencia; //determinar el nivel de transparencia
        colorBotonSalto.a = transparencia;
        colorBotonDefensa.a = transparencia;
        colorBotonCaminaDerecha.a = transparencia;
        colorbontonAgacharse.a = transparencia;
        colorbontonCaminaIzquierda.a = transparencia;
        colorImagenVidas.a = transparencia;
        colorImagenHielo.a = transparencia;
        colorImagenMonedas.a = transparencia;

        colorTextoVidas.a = transparencia;
        colorTextoHielo.a = transparencia;
        colorTextoMonedas.a = transparencia;
        colorTextoTablaSeleccionada.a = transparencia;


        botonPausaImage.color=colorboton;//acceder al color de los botones superiores
        botonSaltoImage.color= colorBotonSalto;
        botonDefensaImage.color=colorBotonDefensa;
        botonCaminaDerechaImage.color=colorBotonCaminaDerecha;
        bontonAgacharseImage.color=colorbontonAgacharse;
        botonCaminaIzquierdaImage.color=colorbontonCaminaIzquierda;
        imagenVidasImage.color=colorImagenVidas;
        imagenHieloImage.color=colorImagenHielo;
        imagenMonedasImage.color=colorImagenMonedas;

        textoVidas.color=colorTextoVidas;
        textoHielo.color = colorTextoHielo;
        textoMonedas.color=colorTextoMonedas;
        textoTablaSeleccionada.color=colorTextoTablaSeleccionada;

    }
    //funcion para activar o desactivar colisionadores a las plataformas dependiendo si el usuario está en modo constructor
    public void modificarBoxCollider(GameObject gameObject)
    {
        if (gameObject.name.StartsWith("cPlataforma"))
        {
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
            if (boxCollider != null)
            {
                // Si el juego está en modo constructor, habilitar el BoxCollider2D
                if (juegoEnModoConstructor == "si")
                {
                    boxCollider.enabled = true;
                }
                // Si el juego no está en modo constructor, deshabilitar el BoxCollider2D
                else
                {
                    boxCollider.enabled = false;
                }
            }
        }

        if (gameObject.name.StartsWith("cPlataformaMovil"))
        {
            // Obtener todos los BoxCollider2D en el objeto y sus hijos
            BoxCollider2D[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider2D>();

            foreach (BoxCollider2D boxCollider in boxColliders)
            {
                // Si el juego está en modo constructor, habilitar el collider
                if (juegoEnModoConstructor == "si")
                {
                    boxCollider.enabled = true;
                }
                // Si el juego no está en modo constructor, deshabilitar el collider
                else
                {
                    boxCollider.enabled = false;
                }
            }
        }
        if (gameObject.name.StartsWith("cDecoracion"))
        {
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
            if (boxCollider != null)
            {
                // Si el juego está en modo constructor, habilitar el collider
                if (juegoEnModoConstructor == "si")
                {
                    boxCollider.enabled = true;
                }
                // Si el juego no está en modo constructor, deshabilitar el collider
                else
                {
                    boxCollider.enabled = false;
                }
            }
        }
        if (gameObject.name.StartsWith("cOpcionesresultado"))
        {
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();

            if (boxCollider != null)
            {
                // Si el juego está en modo constructor, habilitar el collider
                if (juegoEnModoConstructor == "si")
                {
                    boxCollider.enabled = true;
                }
                // Si el juego no está en modo constructor, deshabilitar el collider
                else
                {
                    boxCollider.enabled = false;
                }
            }
        }
        if (gameObject.name.StartsWith("cEnemigo"))
        {
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
            if (boxCollider != null)
            {
                // Si el juego está en modo constructor, habilitar el collider
                if (juegoEnModoConstructor == "si")
                {
                    boxCollider.enabled = true;
                }
                // Si el juego no está en modo constructor, deshabilitar el collider
                else
                {
                    boxCollider.enabled = false;
                }
            }
        }
    }
    public void ocultarElSpriteUsadoParaQuitarEnemigosDeLaEscena(GameObject gameObject)
    {
        //solo aplica para los enemigos porque en principio solo se van a colocar en un limite/piso con la intención de que caigan y parece que el enemigo se muriera
        if (Array.Exists(new[] { "cEnemigo1(Clone)", "cEnemigo2(Clone)", "cEnemigo3(Clone)", "cEnemigo4(Clone)", "cEnemigoFinal(Clone)" }, nombre => gameObject.name == nombre))
        {
            // Obtener el componente SpriteRenderer del GameObject
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                // Si el juego está en modo constructor, mostrar el sprite
                if (juegoEnModoConstructor == "si")
                {
                    spriteRenderer.enabled = true;
                }
                // Si el juego está en modo jugador, ocultar el sprite
                else
                {
                    spriteRenderer.enabled = false;
                }
            }
        }
    }
    public void modificarSpriteLimitesPlataformasMoviles(GameObject gameObject)
    {
        if (gameObject.name.StartsWith("cPlataformaMovil") || gameObject.name.StartsWith("cEnemigo"))
        {
            // Recorrer todos los hijos de gameObject
            foreach (Transform child in gameObject.transform)
            {
                if (child.name.StartsWith("punto"))
                {
                    // Obtener el SpriteRenderer del hijo
                    SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();

                    if (spriteRenderer != null)
                    {
                        // Si el juego está en modo constructor, mostrar el sprite
                        if (juegoEnModoConstructor == "si")
                        {
                            spriteRenderer.enabled = true;
                        }
                        // Si el juego no está en modo constructor, ocultar el sprite
                        else
                        {
                            spriteRenderer.enabled = false;
                        }
                    }
                }
            }
        }
    }
    public void deshabilitarBotones(GameObject contentScroll,int cantidad)
    {   
        int cont=0;

        foreach(Transform child in contentScroll.transform)
        {
            Button detectorBoton=child.GetComponent<Button>();
            if (detectorBoton!=null)
            {
                if (cont < cantidad)
                {
                    detectorBoton.interactable=true;
                }
                else
                {
                    detectorBoton.interactable=false;
                }
                cont++;
            }
        }
    }
    public void inactivarBotonesDeResultados()
    {
        textoTablaHaConstruir.text="";
        foreach(Transform child in contentScrollResultados.transform)
        {   
            Button detectorBoton=child.GetComponent<Button>();
            if(detectorBoton!=null){
                detectorBoton.gameObject.SetActive(true);
            }
        }
        // Validar el valor de numeroDeTablaHaConstruir
        switch (numeroDeTablaHaConstruir)
        {
            case 2:

                textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_2" && nombreBoton != "cbResultado_4" && nombreBoton != "cbResultado_6" && nombreBoton != "cbResultado_8" && nombreBoton != "cbResultado_10" && nombreBoton != "cbResultado_12" && nombreBoton != "cbResultado_14" && nombreBoton != "cbResultado_16"  && nombreBoton != "cbResultado_18")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;

            case 3:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_3" && nombreBoton != "cbResultado_6" && nombreBoton != "cbResultado_9" && nombreBoton != "cbResultado_12" && nombreBoton != "cbResultado_15" && nombreBoton != "cbResultado_18" && nombreBoton != "cbResultado_21" && nombreBoton != "cbResultado_24"  && nombreBoton != "cbResultado_27")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 4:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_4" && nombreBoton != "cbResultado_8" && nombreBoton != "cbResultado_12" && nombreBoton != "cbResultado_16" && nombreBoton != "cbResultado_20" && nombreBoton != "cbResultado_24" && nombreBoton != "cbResultado_28" && nombreBoton != "cbResultado_32"  && nombreBoton != "cbResultado_36")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 5:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_5" && nombreBoton != "cbResultado_10" && nombreBoton != "cbResultado_15" && nombreBoton != "cbResultado_20" && nombreBoton != "cbResultado_25" && nombreBoton != "cbResultado_30" && nombreBoton != "cbResultado_35" && nombreBoton != "cbResultado_40"  && nombreBoton != "cbResultado_45")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 6:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_6" && nombreBoton != "cbResultado_12" && nombreBoton != "cbResultado_18" && nombreBoton != "cbResultado_24" && nombreBoton != "cbResultado_30" && nombreBoton != "cbResultado_36" && nombreBoton != "cbResultado_42" && nombreBoton != "cbResultado_48"  && nombreBoton != "cbResultado_54")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 7:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_7" && nombreBoton != "cbResultado_14" && nombreBoton != "cbResultado_21" && nombreBoton != "cbResultado_28" && nombreBoton != "cbResultado_35" && nombreBoton != "cbResultado_42" && nombreBoton != "cbResultado_49" && nombreBoton != "cbResultado_56"  && nombreBoton != "cbResultado_63")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 8:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_8" && nombreBoton != "cbResultado_16" && nombreBoton != "cbResultado_24" && nombreBoton != "cbResultado_32" && nombreBoton != "cbResultado_40" && nombreBoton != "cbResultado_48" && nombreBoton != "cbResultado_56" && nombreBoton != "cbResultado_64"  && nombreBoton != "cbResultado_72")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            case 9:
            textoTablaHaConstruir.text="Resultados de la tabla del: "+ numeroDeTablaHaConstruir.ToString();
                foreach (Transform child in contentScrollResultados.transform)
                {
                    Button detectorBoton = child.GetComponent<Button>();
                    if (detectorBoton != null)
                    {
                        string nombreBoton = detectorBoton.gameObject.name; // Accede correctamente al nombre del botón

                        // Usamos una estructura if "simple" para desactivar todos los botones que no tienen el nombre indicado.
                        if (nombreBoton != "cbResultado_0" && nombreBoton != "cbResultado_9" && nombreBoton != "cbResultado_18" && nombreBoton != "cbResultado_27" && nombreBoton != "cbResultado_36" && nombreBoton != "cbResultado_45" && nombreBoton != "cbResultado_54" && nombreBoton != "cbResultado_63" && nombreBoton != "cbResultado_72"  && nombreBoton != "cbResultado_81")
                        {
                            detectorBoton.gameObject.SetActive(false); // Desactivar los botones que no coinciden.
                        }
                    }
                }
                break;
            default:
                // Si no se cumple ninguna condición, no se realiza ninguna acción.
                break;
        }
    }

    public void inactivarValorDeLaRespuesta(GameObject gameObject)
    {
         if (gameObject.name.StartsWith("cOpcionesresultado"))
        {
            // Recorrer todos los hijos de gameObject
            foreach (Transform child in gameObject.transform)
            {
                if (child.name.StartsWith("valorOpcionDeResultado") && child.GetComponent<SpriteRenderer>()!=null)
                {
                    // Si el juego está en modo constructor, mostrar el número del resultado
                    if (juegoEnModoConstructor == "si")
                    {
                        child.gameObject.SetActive(true);
                    }
                    // Si el juego no está en modo constructor, ocultar el número del resultado
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    //Funcion para asignar un nuevo sprite a la imagen de fondo del escenario
    public void AsignarNuevaImagenDeFondo(string tematicaDeLaImagen)
    {

        if (objetoImagenDeFondo != null && bgDesierto != null && bgCementerio != null && bgBosque != null && bgGranja != null && bgNieve != null && bgAzul != null)
        {
            // Obtener el componente SpriteRenderer del GameObject
            SpriteRenderer spriteRenderer = objetoImagenDeFondo.GetComponent<SpriteRenderer>();

            if (spriteRenderer != null)
            {
                // Verificar la imagen seleccionada y cambiar el sprite en consecuencia
                switch (tematicaDeLaImagen)
                {
                    case "bgDesierto":
                        spriteRenderer.sprite = bgDesierto;
                        break;
                    case "bgCementerio":
                        spriteRenderer.sprite = bgCementerio;
                        break;
                    case "bgBosque":
                        spriteRenderer.sprite = bgBosque;
                        break;
                    case "bgGranja":
                        spriteRenderer.sprite = bgGranja;
                        break;
                    case "bgNieve":
                        spriteRenderer.sprite = bgNieve;
                        break;
                    case "bgAzul":
                        spriteRenderer.sprite = bgAzul;
                        break;
                    case "bgBosque2":
                        spriteRenderer.sprite = bgBosque2;
                        break;
                    case "bgCieloMorado":
                        spriteRenderer.sprite = bgCieloMorado;
                        break;
                    case "bgDegradadoAzul":
                        spriteRenderer.sprite = bgDegradadoAzul;
                        break;
                    case "bgDegradadoNaranja":
                        spriteRenderer.sprite = bgDegradadoNaranja;
                        break;
                }
            }
        }
    }

    private IEnumerator ocultarNotificacion(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        textoNotificaciones.text="";
    }

    public void CambiarSpriteImagenDeFondo(string nombreSprite)
    {
        // Buscar el objeto que contiene el SpriteRenderer
        GameObject objeto = GameObject.Find("imagenDeFondo");
        
        if (objeto != null)
        {
            SpriteRenderer spriteRenderer = objeto.GetComponent<SpriteRenderer>();
            
            if (spriteRenderer != null)
            {
                // Cargar el sprite desde Resources (carpeta "imagenes/fondos")
                Sprite nuevoSprite = Resources.Load<Sprite>("imagenes/fondos/" + nombreSprite);
                
                if (nuevoSprite != null)
                {
                    // Cambiar el sprite en el SpriteRenderer
                    spriteRenderer.sprite = nuevoSprite;
                }
            }
        }
    }

    public void validarSiEstaEnModoDemo()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_demo"))
        {
            juegoEnModoDemo = PlayerPrefs.GetString("juego_en_modo_demo");
        }
        else
        {
            // Manejar el caso cuando la información no está disponible
           juegoEnModoDemo = "si";
        }

        if(juegoEnModoDemo=="si")
        {//dejar habilitados solo los primeros 16 botones de la tabla de suelos
            deshabilitarBotones(contentScrollSuelos,16);
            textoTablaHaConstruir.text="Modo DEMO, los activos están limitados";
        }
    }

    //logicas para el mensaje flotante del panel multiplicacion de repaso
    #region  LOGICA DEL MENSAJE FLOTANTE EN EL QUE MUESTRO LA OPERACION DE MULTIPLICACION CUANDO TERMINA EL CONTEO REGRESIVO
    //----------------INICIO LOGICAS Y COROUTINAS PARA MANEJAR EL CONTEO REGRESIVO DEL PANEL FLOTANTE DEL REPASO DE MULTIPLICACIONES EN EL JUEGO-------
    private void IniciarConteoRegresivoVerPanelMultiplicacion()
    {
        if (conteoCoroutine != null)
        {
            StopCoroutine(conteoCoroutine);
        }
        if(panelOpcionesDeGuardadoVisible=="no")
        {
            conteoCoroutine = StartCoroutine(ContadorRegresivo());
        }
    }

    private IEnumerator ContadorRegresivo()
    {
        while (tiempoRestante > 0)
        {
            textMeshPro.text = tiempoRestante.ToString("0");// Actualiza el texto mostrando el tiempo restante
            yield return new WaitForSeconds(1);// Espera 1 segundo
            tiempoRestante--;
        }

        textMeshPro.text = "0";// Cuando el conteo llega a 0

        asignarValoresMultiplicacionDerepaso();

        StartCoroutine(animarPanelConLasOpcionesDerespuesta());

        inputResultado.text="";
        txtResultado.text = "";

        seVisualizaPanelDeRepaso ="si";
    }

    public void ReiniciarConteo()
    {
        tiempoRestante=tiempoInicial;
        IniciarConteoRegresivoVerPanelMultiplicacion();
    }
    #endregion

    #region LOGICA Y PROCEDIMIENTOS PARA HACER APARECER EL MENSAJE FLOTANTE
    private IEnumerator animarPanelConLasOpcionesDerespuesta()
    {
        float elapsedTime = 0f;
        Vector3 startScale = Vector3.zero;
        Vector3 endScale = Vector3.one;

        while (elapsedTime < growDuration)
        {
            elapsedTime += Time.deltaTime;
            float t = Mathf.Clamp01(elapsedTime / growDuration);
            panelRectTransform.localScale = Vector3.Lerp(startScale, endScale, t);
            yield return null;
        }

        panelRectTransform.localScale = endScale;
    }

    public void minimizarpanel()
    {
        GameObject buscarPanelMultiplicaciones=GameObject.Find("panelMultiplicacionDeRepaso");

        if(buscarPanelMultiplicaciones!=null)
        {
            panelRectTransform2=buscarPanelMultiplicaciones.GetComponent<RectTransform>();
        }

        panelRectTransform2.localScale = Vector3.zero;
        inputResultado.text="";
        seVisualizaPanelDeRepaso="no";
    }

    public void asignarValoresMultiplicacionDerepaso()
    {
        valorAleatorioMultiplicando=UnityEngine.Random.Range(0,10);
        int totalMultiplicarion=nivelControlador.instance.multiplicando*valorAleatorioMultiplicando;//la operacion de multiplicoacion

        valorResultadoCorrecto=totalMultiplicarion;

        txtMultiplicando.text=nivelControlador.instance.multiplicando.ToString();
        txtMultiplicador.text=valorAleatorioMultiplicando.ToString();
    }

    public void validarrespuesta()
    {
        if (inputResultado.text==valorResultadoCorrecto.ToString())
        {
            audioControlador.instance.reproducirEfectoDeSonido(14);
            respuestasDeRepasoAcertadas++;
            txtResultado.text="";
            nivelControlador.instance.mostrarIconoDeAcierto();
            minimizarpanel();
            ReiniciarConteo();
        }
        else
        {//le informo al jugador cuál es el resultado correcto

            botonValidarRespuesta.interactable=false;

            respuestasDeRepasoFallidas++;
            txtResultado.text="Recuerda\r\n"+nivelControlador.instance.multiplicando.ToString()+" X "+valorAleatorioMultiplicando.ToString()+" = "+valorResultadoCorrecto.ToString();

            audioControlador.instance.reproducirEfectoDeSonido(13);

            StartCoroutine(esperarUnTiempo());
        }
    }
    public IEnumerator esperarUnTiempo()
    {
        yield return new WaitForSeconds(5f);
        botonValidarRespuesta.interactable=true;
        minimizarpanel();
        ReiniciarConteo();
    }
    #endregion
    public void activarPanelDeResumen()
    {   
        if(panelOpcionesDeGuardadoVisible=="no")
        {
            //detener el conteo para que de esta forma no se vea el panel de repaso junto con el resumen
            if (conteoCoroutine != null)
            {
                StopCoroutine(conteoCoroutine);
            }
            tiempoRestante=0;
            
            panelResumen.SetActive(true);

            textoAciertos.text=respuestasDeRepasoAcertadas.ToString();
            textoFallas.text=respuestasDeRepasoFallidas.ToString();
        }
        
    }


    //logicas para guardar el historial de respuestas del jugador en el juego
    public void enviarEstadisticasAlServidor()
    {
        if(PlayerPrefs.HasKey("usuario"))
        {
            correoRegistrado=PlayerPrefs.GetString("usuario");
        }
        if(correoRegistrado==""||correoRegistrado==null)
        {
            correoRegistrado="sin-registrar@servidor-juego.example";
        }

        if(correoRegistrado!="")
        {
            validarSiSeJuegaViendoElResultado();

            int respuestasDuranteElTiempoDelNivel=respuestasDeRepasoAcertadas+respuestasDeRepasoFallidas;
            int puntaje=0;//lo dejo por defecto en cero,pero este valor no lo usare aún.
            int tablaSeleccionada=nivelControlador.instance.multiplicando;

            string codigoDelJuego="N/A";


            //Nombre del nivel que se está jugando

            string nivelQueseEstaJugando="CR-"+nombreNivelConstruidoParaJugar;
            System.DateTime fechaActual = System.DateTime.Now;
            string fecha = fechaActual.ToString("yyyy-MM-dd HH:mm:ss");
            string nivelEnRealidadAumentada="no";
            // Crear el formulario con los datos

            WWWForm form = new WWWForm();
            form.AddField("correo", correoRegistrado);
            form.AddField("aciertos", respuestasDeRepasoAcertadas);
            form.AddField("fallas", respuestasDeRepasoFallidas);
            form.AddField("operacionesTotales", respuestasDuranteElTiempoDelNivel);
            form.AddField("tiempo", segundosTranscurridos);//enviar el tiempo en segundos
            form.AddField("puntaje", puntaje); // Enviar un valor en cero por que por ahora no estoy usando esta variable
            form.AddField("tabla", tablaSeleccionada);
            form.AddField("modo_juego", juegaVisualizandoElResultado);
            form.AddField("fecha", fecha);
            form.AddField("codigoDelJuego",codigoDelJuego);
            form.AddField("nivelRealidadAumentada", nivelEnRealidadAumentada);
            form.AddField("nombreNivelJugado",nivelQueseEstaJugando);
            form.AddField("tipoDePlataforma", tipoDePlataforma);

            // Enviar solicitud POST
            StartCoroutine(EnviarSolicitudPOST("https://servidor-juego.example/scripts/set-estadisticas-nivel.php", form));
        }
    }

    public void validarSiSeJuegaViendoElResultado()
    {
        if(PlayerPrefs.HasKey("ver_resultado"))
        {
            juegaVisualizandoElResultado=PlayerPrefs.GetString("ver_resultado");
        }
        else
        {
            juegaVisualizandoElResultado="on";
        }
    }

    public void validarTipoDePlataforma()
    {
        tipoDePlataforma="windows";
    }

    IEnumerator EnviarSolicitudPOST(string url, WWWForm form)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();
        }
    }
    //fin de la logicas para el envio de estadisticas sobre nivel y jugador al servidor


    //logica para el apartado de : Guardar en la nube
    
    public void mostrarPanelOpcionesDeGuardado()
    {
        if(panelOpcionesDeGuardadoVisible=="no")
        {
            panelOpcionesDeGuardado.SetActive(true);
            validarLoguinUsuario();
            panelOpcionesDeGuardadoVisible="si";

            // Reiniciar conteo redistico con el panel de multiplicacionesderepaso
            ReiniciarConteo();

            //Establecer el valor por defecto de la visibilidad al del privado
            sliderVisibilidadNivel.value=0;

            // Buscar el componente Image del fondo del slider
            Image image = sliderVisibilidadNivel.transform.Find("Background").GetComponent<Image>();

            if (image != null)
            {
                // Cambiar el sprite del componente Image encontrado
                image.sprite = fondoGris;
            }
        }
    }

    public void validarLoguinUsuario()
    {
        if(PlayerPrefs.HasKey("usuario"))
        {
            correoRegistrado=PlayerPrefs.GetString("usuario");
            if(correoRegistrado==""|| correoRegistrado==null){
                sinUsuarioLogueado();
            }
            else if(correoRegistrado!="")
            {
                txtInformacionGuardadoEnLaNube.SetActive(false);
                guardarNivelEnLaNube="si";
                sliderVisibilidadNivel.interactable=true;
            }
        }
        else{
           sinUsuarioLogueado();
        }
    }

    public void sinUsuarioLogueado()
    {
        txtInformacionGuardadoEnLaNube.SetActive(true);
        guardarNivelEnLaNube="no";
        sliderVisibilidadNivel.interactable=false;
    }

    /*SUBIR NIVELES CREADOS A LA NUBE*/
    
    public void guardarNivelCreadoEnLaNube(string jsonNivel)
    {
        StartCoroutine(EnviarDatosDelNivelAlServidor(jsonNivel,correoRegistrado));
    }

    IEnumerator EnviarDatosDelNivelAlServidor(string json, string correoRegistrado)
    {
        convertirDataTime();
        visualizacionDelNivelGuardado = sliderVisibilidadNivel.value == 0 ? "privado" : "publico";
        string datosCompletosDelNivel = "{\"jsonNivel\": " + json + ", \"correoUsuario\": \"" + correoRegistrado + "\", \"nombreNivel\": \"" + nombreConElQueSeGuardaElNuevoNivel + "\", \"visualizacionDelNivel\": \"" + visualizacionDelNivelGuardado + "\", \"dateTimeDelJugador\": \"" + timestamp + "\", \"numeroDeTablaHaConstruir\": \"" + numeroDeTablaHaConstruir.ToString() + "\"}";

        byte[] bodyRaw = Encoding.UTF8.GetBytes(datosCompletosDelNivel);

        using (UnityWebRequest request = new UnityWebRequest(serverUrl, "POST"))
        {
            request.uploadHandler = new UploadHandlerRaw(bodyRaw);
            request.downloadHandler = new DownloadHandlerBuffer();
            request.SetRequestHeader("Content-Type", "application/json");

            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.Success)
            {
                textoNotificaciones.text="Nivel guardado local y en la nube.";
                Debug.Log("Nivel guardado: " );
            }
            else
            {
                textoNotificaciones.text="Hay una novedad al guardar el nivel en la nube.";
                Debug.LogError("Error al enviar: ");
            }
        }
    }


    public void convertirDataTime()
    {
        try
        {
            // Obtener la fecha y hora actual del sistema en UTC
            DateTime dateTimeGuardado = DateTime.UtcNow;
            timestamp = dateTimeGuardado.ToString("yyyy-MM-dd HH:mm:ss");
        }
        catch (Exception ex)
        {
            Debug.Log("Error: " + ex.Message);
        }
    }
    /*-------------------------------------------------------*/

     public void inactivarPuentes()//inactivar la visualización del puente en los retos repaso
    {

        
        // Lista con los nombres de los GameObjects que deseas buscar
        List<string> puentesNivel = new List<string>
        {
            "multiplicarPor0(Clone)",
            "multiplicarPor1(Clone)",
            "multiplicarPor2(Clone)",
            "multiplicarPor3(Clone)",
            "multiplicarPor4(Clone)",
            "multiplicarPor5(Clone)",
            "multiplicarPor6(Clone)",
            "multiplicarPor7(Clone)",
            "multiplicarPor8(Clone)"
        };

        foreach (string nombreActivo in puentesNivel)
        {
            // Buscar el GameObject por su nombre en la escena
            GameObject puente = GameObject.Find(nombreActivo);

            // Verificar si el GameObject fue encontrado
            if (puente != null)
            {
                // Buscar el GameObject hijo en el GameObject encontrado
                Transform puente2 = puente.transform.Find("puente");

                // Verificar si el GameObject hijo fue encontrado
                if (puente2 != null)
                {
                    // Desactivar el GameObject hijo
                    puente2.gameObject.SetActive(false);
                }
            }
        }
    }

    /*-------------------------------------------------------*/
}
