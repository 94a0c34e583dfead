using UnityEngine;

public class cEnemigo4SegirObjHijo : MonoBehaviour
{
    public GameObject objdetoHijo; // El GameObject que el padre seguirá en su eje Y.
    public GameObject objetoPadre;
    private Rigidbody2D rbPadre; // El Rigidbody2D del objeto padre.

    private void Start()
    {
        // Obtén el Rigidbody2D del objeto padre.
        rbPadre = GetComponent<Rigidbody2D>();
        CambiarPosicionZ(objetoPadre, 1f); // Cambia la posición Z al valor deseado.
    }
    public void CambiarPosicionZ(GameObject objetoPadre, float nuevaPosicionZ)
    {
        Vector3 nuevaPosicion = objetoPadre.transform.position; // Obtén la posición actual del objeto.
        nuevaPosicion.z = nuevaPosicionZ; // Establece la nueva posición en el eje Z.
        objetoPadre.transform.position = nuevaPosicion; // Actualiza la posición del objeto con la nueva posición.
    }
    private void FixedUpdate()
    {
        // Si ambos GameObjects están asignados correctamente, ajusta la posición Y de hijo.
        if (objdetoHijo != null && rbPadre != null)
        {
            // Obtiene la posición Y de hijo.
            float posicionYHijo = objdetoHijo.transform.position.y;

            // Crea una nueva posición para el padre con la misma posición X pero la posición Y de hijo.
            Vector2 nuevaPosicion = new Vector3(rbPadre.position.x, posicionYHijo,1);

            // Ajusta la posición del padre usando el Rigidbody2D.
            rbPadre.MovePosition(nuevaPosicion);
        }
        CambiarPosicionZ(objetoPadre, 1f); // Cambia la posición Z al valor deseado.
    }
}
