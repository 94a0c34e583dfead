using UnityEngine;

/// <summary>
/// La bola robot que acompaña al jugador: mira hacia donde mira el jugador y dispara las bolas de nieve
/// (disparoBolaRobot) que congelan a los enemigos.
/// </summary>
public class bolaRobotControlador : MonoBehaviour
{
    public static bolaRobotControlador instance;

    public GameObject bolaDeNievePrefab; // prefab con el componente disparoBolaRobot
    public float velocidadBala;
    public float tiempoVidaBala;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // se dispara con la tecla espaciadora, mientras el jugador se puede mover
        if (menuPausa.instance.estaPausado == false && jugadorControlador.instance.detenerMovimiento == false)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                disparar();
            }
        }
    }

    // jugadorControlador llama estos metodos en cada frame segun la direccion del jugador
    public void rotarBolaRobotDerecha()
    {
        jugadorControlador.instance.spriteRendererBolaRobot.flipX = false;
    }

    public void rotarBolaRobotIzquierda()
    {
        jugadorControlador.instance.spriteRendererBolaRobot.flipX = true;
    }

    void disparar()
    {
        GameObject bala = Instantiate(bolaDeNievePrefab, transform.position, Quaternion.identity);

        if (jugadorControlador.instance.caminaParaLaDerecha)
        {
            bala.GetComponent<disparoBolaRobot>().ConfigurarMovimiento(velocidadBala, tiempoVidaBala, "derecha");
        }
        else
        {
            bala.GetComponent<disparoBolaRobot>().ConfigurarMovimiento(velocidadBala, tiempoVidaBala, "izquierda");
        }
    }
}
