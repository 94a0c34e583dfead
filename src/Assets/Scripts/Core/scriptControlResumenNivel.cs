/*
 * Fills a results screen from the script_controlador object found in the scene, computes rounded
 * hit and miss percentages from its totals, then destroys that object. The remaining methods load
 * whatever scene name they are given.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class scriptControlResumenNivel : MonoBehaviour
{
    public TextMeshProUGUI tablaJugada;
    public TextMeshProUGUI textAciertos;
    public TextMeshProUGUI textFallas;
    public TextMeshProUGUI textPuntos;

    // Start is called before the first frame update
    void Start()
    {
        // Encontrar el objeto con el script GameController en la escena
        script_controlador gameController = Object.FindObjectOfType<script_controlador>();

        if (gameController != null)
        {
            int valorTablaJugada = gameController.multiplicando;
            int valorAciertos = gameController.aciertos;
            int valorFallos = gameController.fallas;
            int valorPuntos = gameController.puntaje;
            int totalOperacionesJugadas = gameController.totalOperacionesRealizadas;
            // The cast to float avoids integer division; e.g. 7 of 9 gives 77.78, which rounds to
            // 78.
            float porcentajeAciertos = Mathf.Round((valorAciertos / (float)totalOperacionesJugadas) * 100);
            float porcentajeFallos = Mathf.Round((valorFallos / (float)totalOperacionesJugadas) * 100);

            tablaJugada.text = valorTablaJugada.ToString();
            textAciertos.text = valorAciertos.ToString() + " - " + porcentajeAciertos.ToString() + "%";
            textFallas.text = valorFallos.ToString() + " - " + porcentajeFallos.ToString() + "%";
            textPuntos.text = valorPuntos.ToString();
            // Destroyed after its values are copied, so a later visit to this screen without a new
            // controller leaves the labels as set in the editor.
            DestroyImmediate(gameController.gameObject);
        }
    }

    /// <summary>
    /// The three navigation methods are identical; each loads the scene whose name is passed in.
    /// </summary>
    public void EscenaInicio(string nombreEscena)
    { 
        SceneManager.LoadScene(nombreEscena);
    }

    public void ReleerEscena(string nombreEscena)
    {
        SceneManager.LoadScene(nombreEscena);
    }

    public void SiguienteEscena(string nombreEscena)
    {
        SceneManager.LoadScene(nombreEscena);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
