/*
 * Turns off this object's circle collider when a "jugador"-tagged collider enters and builder mode
 * is "no", and turns it back on 15 seconds after activacionDelColliderX6 is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class controlColliderPor6 : MonoBehaviour
{
    public string juegoEnModoConstructor = "no";
    /// <summary>
    /// Assigned in Awake, so with several instances it refers to the last one awakened.
    /// </summary>
    public static controlColliderPor6 instance;
    //COMPONENTS
    CircleCollider2D circleCollider;
    private void Awake()
    {
        instance = this;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Refreshed from PlayerPrefs per contact so a builder-mode change applies without a
        // reload.
        validarSiEstaEnModoConstructor();
        if(juegoEnModoConstructor == "no")
        {
            if (other.tag == "jugador")
            {
                validarSiEstaEnModoConstructor();
                circleCollider = GetComponent<CircleCollider2D>();
                circleCollider.enabled = false;
            }
        }
    }
    public void activacionDelColliderX6()
    {
        StartCoroutine(activarCollider());
    }
    IEnumerator activarCollider()
    {
        // WaitForSeconds uses scaled time; at Time.timeScale 0 the collider stays disabled.
        yield return new WaitForSeconds(15);
        circleCollider.enabled = true;
    }
    // verificar si esta en Modo constructor o no.
    public void validarSiEstaEnModoConstructor()
    {
        //validacion del modo constructor, para ver si se ha activado o desactivado.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            // A stored value other than "si" or "no", like "x", stays unchanged and still blocks
            // disabling.
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if (juegoEnModoConstructor == "si")
            {
                juegoEnModoConstructor = "si";
            }
            else if (juegoEnModoConstructor == "no")
            {
                juegoEnModoConstructor = "no";
            }
        }
        else
        {
            juegoEnModoConstructor = "no";
        }
    }
}
