using UnityEngine;

public class disparoTornado : MonoBehaviour
{
    private float velocidadDesplazamiento;
    private float velocidadBala;
    private float tiempoVidaBala;
    private string direccionBala;

    public float amplitude = 0.05f;  // Altura máxima de la onda
    public float frequency = 2f;   // Frecuencia de la onda

    private float startTime;

    public void ConfigurarMovimiento(float velocidad, float tiempoVida, string direccion)
    {
        velocidadBala = velocidad;
        tiempoVidaBala = tiempoVida;
        direccionBala = direccion;

        // Destruir la bala después del tiempo de vida
        Destroy(gameObject, tiempoVidaBala);
    }

    private void Start()
    {
        startTime = Time.time;
    }

    void Update()
    {
        // Calcular la nueva posición Y basada en la función seno
        float newY = Mathf.Sin((Time.time - startTime) * frequency) * amplitude;

        // Mantener la posición original en X y actualizar el Y
        if (direccionBala == "derecha")
        {
            transform.position += new Vector3(1f * velocidadBala * Time.deltaTime, newY, 0);
        }
        else if (direccionBala == "izquierda")
        {
            transform.position += new Vector3(-1f * velocidadBala * Time.deltaTime, newY, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.tag == "jugador")
        {
            if (jugadorControlador.instance.jugadorEstaAgachado == "no")
            {
                jugadorControlVidas.instance.restarVidasAlJugador();
            }

            Destroy(gameObject);
        }

        if (other.tag == "bolaDeNieve")
        {
            Destroy(gameObject);
        }
    }
}
