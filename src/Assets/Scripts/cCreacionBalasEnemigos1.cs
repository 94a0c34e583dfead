using UnityEngine;

public class cCreacionBalasEnemigos1 : MonoBehaviour
{
    public GameObject quienDisparaLaBala;
    public GameObject[] balaPrefab; // Un array para almacenar los diferentes prefabs de balas
    public float velocidadBala;
    public float tiempoEntreBalas;
    public float tiempoVidaBala;
    public string direccionBala;
    public string juegoEnModoConstructor = "no";
    private float tiempoUltimaBala; // Guarda el tiempo en el que se disparó la última bala
    private void Start()
    {
        validarSiEstaEnModoConstructor();
        tiempoUltimaBala = Time.time - tiempoEntreBalas;
    }
    private void Update()
    {
        if (juegoEnModoConstructor == "no" && uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false && nivelControlador.instance.finalizoElNivel == false)
        {
            if (Time.time - tiempoUltimaBala > tiempoEntreBalas)
            {
                InstanciarBala();
                tiempoUltimaBala = Time.time; // Actualiza el tiempo de la última bala
            }
        }
    }
    private void InstanciarBala()
    {
        // Obtiene la posición actual de quienDisparaLaBala
        float posX = quienDisparaLaBala.transform.position.x;
        float posY = quienDisparaLaBala.transform.position.y;

        // Instancia la bala en la posición de quienDisparaLaBala
        Vector3 posicion = new Vector3(posX, posY, 0);
        GameObject bala = Instantiate(balaPrefab[0], posicion, Quaternion.identity);
        audioControlador.instance.reproducirEfectoDeSonido(16);

        // Configura el movimiento de la bala
        disparoEnemigo disparoEnemigo = bala.GetComponent<disparoEnemigo>();
        if (disparoEnemigo != null)
        {
            // Aquí podrías determinar la dirección en función del lado al que está mirando la bala
            if (cEnemigo1Volador.instance.caminaParaLaDerecha)
            {
                direccionBala = "derecha";
                disparoEnemigo.ConfigurarMovimiento(velocidadBala, tiempoVidaBala, direccionBala);
            }
            else
            {
                direccionBala = "izquierda";
                disparoEnemigo.ConfigurarMovimiento(velocidadBala, tiempoVidaBala, direccionBala);
            }
        }
    }
    public void validarSiEstaEnModoConstructor()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            this.juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (this.juegoEnModoConstructor == "si")
            {
                this.juegoEnModoConstructor = "si";
            }
            if (this.juegoEnModoConstructor == "no")
            {
                this.juegoEnModoConstructor = "no";
            }
        }
        else
        {
            this.juegoEnModoConstructor = "no";
        }
    }
}
