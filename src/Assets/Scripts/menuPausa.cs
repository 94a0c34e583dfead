/*
 * Pauses and resumes play by setting Time.timeScale to 0 or 1, showing the pause panel and
 * stopping or restarting the background music. It ignores the toggle unless the game is in play
 * mode rather than constructor mode. The scene-change handlers set timeScale back to 1 so the next
 * scene does not start frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuPausa : MonoBehaviour
{
    public static menuPausa instance;

    public GameObject panelDepausa;
    public bool estaPausado;
    public string seleccionDeNivel;
    public string menuPrincipal;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {

    }

    public void pausarDesPausar()
    {
        if (validarModoConstructor.instance.juegoEnModoConstructor == "no")
        {
            if (estaPausado)
            {

                estaPausado = false;
                panelDepausa.SetActive(false);
                Time.timeScale = 1f;
                audioControlador.instance.iniciarMusicaDeFondo();
            }
            else
            {
                Debug.Log("pausa desde espaciadora ...");
                audioControlador.instance.detenerMusicaDeFondo();
                estaPausado = true;
                panelDepausa.SetActive(true);
                Time.timeScale = 0f;
            }
        }
    }

    public void seleccionarNivel()
    {
        SceneManager.LoadScene(seleccionDeNivel);
        // SceneManager.LoadScene completes on the next frame, so resetting timeScale after the
        // call still takes effect before the new scene runs.
        Time.timeScale = 1f;
    }

    public void seleccionarMenuPrincipal()
    {
        SceneManager.LoadScene(menuPrincipal);
        Time.timeScale = 1f;
    }

}
