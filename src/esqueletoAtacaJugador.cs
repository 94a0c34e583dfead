using UnityEngine;

public class esqueletoAtacaJugador : MonoBehaviour
{
    public float fuerzaRebote; // esta propiedad define la fuerza con la que rebota el jugador cuando el esqueleto lo ataca

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            jugadorControlVidas.instance.restarVidasAlJugador();

            // cuando el jugador reciba un golpe se debe hacer rebotar el jugador
            if (enemigoEsqueleto.instance.caminaParaLaDerecha)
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
