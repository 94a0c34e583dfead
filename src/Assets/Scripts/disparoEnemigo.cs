/*
 * Moves an enemy bullet sideways once ConfigurarMovimiento gives it a speed, a lifetime and a
 * direction. The bullet is destroyed when it touches the player or a snowball.
 */
using UnityEngine;

public class disparoEnemigo : MonoBehaviour
{
    private float velocidadDesplazamiento;
    private float velocidadBala;
    private float tiempoVidaBala;
    private string direccionBala;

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

    void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.tag == "jugador")
        {
            // The player loses a life only when the crouch flag is exactly "no"; the bullet is
            // destroyed either way.
            if (jugadorControlador.instance.jugadorEstaAgachado == "no")
            {
                jugadorControlVidas.instance.restarVidasAlJugador();
            }

            Destroy(gameObject);
        }

        // Hitting a snowball removes only this bullet.
        if (other.tag == "bolaDeNieve")
        {
            Destroy(gameObject);
        }
    }
}
