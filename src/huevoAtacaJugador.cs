using UnityEngine;

public class huevoAtacaJugador : MonoBehaviour
{
    public float fuerzaRebote; // esta propiedad define la fuerza con la que rebota el jugador cuando el huevo lo golpea

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            jugadorControlVidas.instance.restarVidasAlJugador();

            // cuando el jugador reciba un golpe se debe hacer rebotar el jugador
            if (enemigoFinal.instance.caminaParaLaDerecha)
            {
                jugadorControlador.instance.RbJugador.linearVelocity = new Vector2(fuerzaRebote, 0f);

            }
            else
            {
                jugadorControlador.instance.RbJugador.linearVelocity = new Vector2(-fuerzaRebote, 0f);
            }
        }
    }
}
