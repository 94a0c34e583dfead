/*
 * Moves a thrown ball sideways and handles whatever it hits. A tagged enemy is hidden and replaced
 * by its frozen version, an enemy bullet is cancelled with a short explosion, and the final enemy
 * loses a life. A shooter must call ConfigurarMovimiento after spawning the ball: until then its
 * speed is zero and its direction is unset, so it stays still.
 */
using UnityEngine;

public class disparoBolaRobot : MonoBehaviour
{
    private float velocidadDesplazamiento;
    private float velocidadBala;
    private float tiempoVidaBala;
    private string direccionBala;

    public GameObject explosion1;

    /// <summary>
    /// Frozen prefabs by enemy type: index 0, 1, 2 and 3 go with enemigo1, enemigo2, enemigo3 and
    /// enemigoEsqueleto.
    /// </summary>
    public GameObject[] enemigosCongelados;

    public void ConfigurarMovimiento(float velocidad, float tiempoVida, string direccion)
    {
        velocidadBala = velocidad;
        tiempoVidaBala = tiempoVida;
        direccionBala = direccion;

        // Destruir la bala después del tiempo de vida
        Destroy(gameObject, tiempoVidaBala);
    }

    void Update()
    {
        // Mover la bala hacia la derecha o izquierda según la dirección asignada
        if (direccionBala == "derecha")
        {
            transform.Translate(Vector2.right * velocidadBala * Time.deltaTime);
        }
        else if (direccionBala == "izquierda")
        {
            transform.Translate(Vector2.left * velocidadBala * Time.deltaTime);
        }
    }

    // Método que detecta la colisión
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("enemigo1"))
        {
            // The tagged collider sits on a child, so its parent is the object hidden. The enemy
            // is deactivated rather than destroyed.
            other.transform.parent.gameObject.SetActive(false);

            // Destruction takes effect at the end of the frame, so the rest of this block still
            // runs and can still use other.
            Destroy(gameObject, 0f);

            // The frozen copy spawns at the collider's position and rotation, so it takes the
            // enemy's place.
            GameObject enemigoCongelado = Instantiate(enemigosCongelados[0], other.transform.position, other.transform.rotation);

            enemigo1Congelado.instance.instanciarEnemigoCongelado(enemigoCongelado, other);

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }

        if (other.gameObject.CompareTag("enemigo2"))
        {
            other.transform.parent.gameObject.SetActive(false);

            Destroy(gameObject, 0f);

            GameObject enemigoCongelado = Instantiate(enemigosCongelados[1], other.transform.position, other.transform.rotation);

            enemigo2Congelado.instance.instanciarEnemigoCongelado(enemigoCongelado, other);

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }

        if (other.gameObject.CompareTag("enemigo3"))
        {
            other.transform.parent.gameObject.SetActive(false);

            Destroy(gameObject, 0f);

            GameObject enemigoCongelado = Instantiate(enemigosCongelados[2], other.transform.position, other.transform.rotation);

            enemigo3Congelado.instance.instanciarEnemigoCongelado(enemigoCongelado, other);

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }

        if (other.gameObject.CompareTag("enemigoEsqueleto"))
        {
            other.transform.parent.gameObject.SetActive(false);

            Destroy(gameObject, 0f);

            GameObject enemigoCongelado = Instantiate(enemigosCongelados[3], other.transform.position, other.transform.rotation);

            enemigoEsqueletoCongelado.instance.instanciarEnemigoCongelado(enemigoCongelado, other);

            audioControlador.instance.reproducirEfectoDeSonido(3);
        }

        if (other.gameObject.CompareTag("bala"))
        {
            // Crear la explosión y obtener la referencia
            GameObject exp = Instantiate(explosion1, other.transform.position, other.transform.rotation);

            Destroy(gameObject, 0f);

            audioControlador.instance.reproducirEfectoDeSonido(12);

            Destroy(exp, 0.29f);

        }

        if (other.gameObject.CompareTag("enemigoFinal"))
        {
            enemigoFinal.instance.restarVidasEnemigoFinal();
        }
    }
}
