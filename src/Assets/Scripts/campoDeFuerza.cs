/*
 * Force field that hurts the player on contact and is worn down by snowballs, each of which is
 * destroyed on impact. Each snowball lowers the field's resistance and can shrink it. At zero
 * resistance it sets campoEnergiaActivo to false, restores its starting scale and deactivates
 * itself. cEnemigoFinal checks that flag before accepting damage.
 */
using UnityEngine;

public class campoDeFuerza : MonoBehaviour
{
    public static campoDeFuerza instance;

    public int resistenciaTotalCampoDeFuerza;
    public int resistenciaActualCampoDeFuerza;
    public bool campoEnergiaActivo = true;
    public float factorDeReduccion = 0.7f; // índice de escalado (reduce la escala al 70% del tamaño original)

    private Vector3 tamanoOriginal;
    /// <summary>
    /// Scale captured in Start and put back when the field breaks.
    /// </summary>
    private Vector3 tamañoInicial;
    private Vector3 nuevoTamano;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        resistenciaActualCampoDeFuerza = resistenciaTotalCampoDeFuerza;
        tamañoInicial = transform.localScale; // Guarda la escala original
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {
            jugadorControlVidas.instance.restarVidasAlJugador();
        }

        if (other.tag == "bolaDeNieve")
        {
            Destroy(other.gameObject);

            resistenciaActualCampoDeFuerza--;

            // Only the values 2, 1 and 0 change anything. With a total resistance of 3, the scale
            // goes from 1 to 0.7, then to 0.49, and is then reset as the field disappears.
            switch (resistenciaActualCampoDeFuerza)
            {
                case 2:
                    tamanoOriginal = transform.localScale;
                    // Aplica el índice de escalado al tamaño original
                    nuevoTamano = new Vector3(tamanoOriginal.x * factorDeReduccion, tamanoOriginal.y * factorDeReduccion, tamanoOriginal.z * factorDeReduccion);
                    transform.localScale = nuevoTamano;
                    break;
                case 1:
                    tamanoOriginal = transform.localScale;
                    // Aplica el índice de escalado al tamaño original
                    nuevoTamano = new Vector3(tamanoOriginal.x * factorDeReduccion, tamanoOriginal.y * factorDeReduccion, tamanoOriginal.z * factorDeReduccion);
                    transform.localScale = nuevoTamano;
                    break;
                case 0:
                    campoEnergiaActivo = false;
                    transform.localScale = tamañoInicial;
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
