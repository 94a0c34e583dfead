using UnityEngine;

public class cEnemigoFinalMofificarPosicion : MonoBehaviour
{
    public GameObject objetoPadre;

    private void Start()
    {
        CambiarPosicionZ(objetoPadre, 1f); // Cambia la posición Z al valor deseado.
    }
    public void CambiarPosicionZ(GameObject objetoPadre, float nuevaPosicionZ)
    {
        Vector3 nuevaPosicion = objetoPadre.transform.position; // Obtén la posición actual del objeto.
        nuevaPosicion.z = nuevaPosicionZ; // Establece la nueva posición en el eje Z.
        objetoPadre.transform.position = nuevaPosicion; // Actualiza la posición del objeto con la nueva posición.
    }
}
