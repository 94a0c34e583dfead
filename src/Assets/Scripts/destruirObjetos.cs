using UnityEngine;

public class destruirObjetos : MonoBehaviour
{

    public float tiempoDeVidaObjeto;

    // Update is called once per frame
    void Update()
    {
        Destroy(gameObject, tiempoDeVidaObjeto);
    }
}
