using UnityEngine;

public class checkPointControlador : MonoBehaviour
{
    public static checkPointControlador instance;
    public checkPoint[] checkPoints;
    public Vector3 puntoJugadorReApareceEnEscena;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        checkPoints = FindObjectsOfType<checkPoint>(); // busca en el array og gameobject que un objeto tiene la propiedad de chekPoint  
        puntoJugadorReApareceEnEscena = jugadorControlador.instance.transform.position; 
    }

    public void desactivarCheckPoint()
    {
        for(int i = 0; i < checkPoints.Length; i++)
        {
            checkPoints[i].apagarCheckPoint();
        }
    }

    public void setPuntoReaparicionJugador(Vector3 newPuntoReaparicionJugador)
    {
        puntoJugadorReApareceEnEscena = newPuntoReaparicionJugador;
    }
}
