using UnityEngine;

public class zonaDeMuerte : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        // other es el objeto con el que se ha colisionado
        if (other.tag == "jugador")
        {
            jugadorControlVidas.instance.vidasActuales = 1;
            jugadorControlVidas.instance.restarVidasAlJugador();
        }

        // Si el bloque de hielo toca esta zona de muerte entonces impedir que el enemigo se descongele
        if (other.tag == "BloqueDeHieloEnemigo1")
        {
            enemigo1Congelado.instance.puedeDescongelarEnemigo = false;
        }
        if (other.tag == "BloqueDeHieloEnemigo2")
        {
            enemigo2Congelado.instance.puedeDescongelarEnemigo = false;
        }
        if (other.tag == "BloqueDeHieloEnemigo3")
        {
            enemigo3Congelado.instance.puedeDescongelarEnemigo = false;
        }
        if (other.tag == "BloqueDeHieloEnemigoEsqueleto")
        {
            enemigoEsqueletoCongelado.instance.puedeDescongelarEnemigo = false;
        }
        if (other.tag == "enemigoEsqueleto")
        {
            Debug.Log("toca esquleto.....");

            // Obtener el primer padre
            GameObject primerPadre = other.gameObject;

            // Obtener el segundo padre
            GameObject segundoPadre = primerPadre.transform.parent != null ? primerPadre.transform.parent.gameObject : null;

            // Obtener el tercer padre
            GameObject tercerPadre = (segundoPadre != null && segundoPadre.transform.parent != null) ? segundoPadre.transform.parent.gameObject : null;

            // Destruir el primer padre
            Destroy(primerPadre);

            // Destruir el segundo padre si existe
            if (segundoPadre != null)
            {
                Destroy(segundoPadre);
            }

            // Destruir el tercer padre si existe
            if (tercerPadre != null)
            {
                Destroy(tercerPadre);
            }
        }
    }
}
