/*
 * A flying enemy moves back and forth along x between two transforms. Each subclass calls
 * prepararEnemigo from its Awake to take the Rigidbody2D and the SpriteRenderer on this object or
 * its children. Start reads the builder-mode setting and turns the enemy right. Each Update sets
 * the horizontal speed, keeps the vertical one, flips the sprite to match the direction, and
 * reverses after passing a limit. While the answer panel is open, the level has ended, or builder
 * mode is anything but "no", the body is held still.
 */
using UnityEngine;

/// <summary>
/// Enemigo volador (cEnemigo1Volador..cEnemigo3Volador): patrulla en el aire entre dos límites; su arma
/// (cCreacionBalasEnemigos1..3) dispara hacia donde él mira (caminaParaLaDerecha).
/// </summary>
public class cEnemigoVolador : MonoBehaviour
{
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    /// <summary>
    /// Stays "no" when the juego_en_modo_constructor setting was never saved, so the enemy moves by
    /// default.
    /// </summary>
    public string juegoEnModoConstructor = "no";
    public Transform limiteIzquierdo;
    public Transform limiteDerecho;
    private Rigidbody2D enemigo;
    public SpriteRenderer spriteRendererEnemigo;

    protected void prepararEnemigo()
    {
        enemigo = GetComponent<Rigidbody2D>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
    }

    void Start()
    {
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
        }
        caminaParaLaDerecha = true;
    }

    void Update()
    {
        if (uiControlador.instance.estaActivoElPanelConLasOpcionesDeRespuesta == false && nivelControlador.instance.finalizoElNivel == false && juegoEnModoConstructor == "no")
        {
            if (caminaParaLaDerecha)
            {
                enemigo.linearVelocity = new Vector2(velocidadDeDesplazamiento, enemigo.linearVelocity.y);
                spriteRendererEnemigo.flipX = false;
                // The direction changes only after x has gone past the limit, so the enemy
                // overshoots by up to one frame's travel.
                if (transform.position.x > limiteDerecho.position.x)
                {
                    caminaParaLaDerecha = false;
                }
            }
            else
            {
                enemigo.linearVelocity = new Vector2(-velocidadDeDesplazamiento, enemigo.linearVelocity.y);
                spriteRendererEnemigo.flipX = true;
                if (transform.position.x < limiteIzquierdo.position.x)
                {
                    caminaParaLaDerecha = true;
                }
            }
        }
        else
        {
            enemigo.linearVelocity = new Vector2(0f, 0f);
        }
    }
}
