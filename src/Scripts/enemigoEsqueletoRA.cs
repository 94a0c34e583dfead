/*
 * Drives a 2D enemy that patrols between two world-space limits, alternating a walk phase and a
 * standing phase. The lengths of both phases are timers randomized around the inspector values.
 * Awake caches the Rigidbody2D and the child SpriteRenderer and Animator, and Start detaches the
 * limits and starts the first walk. Update then runs whichever timer is positive, steering by
 * velocity and flipping the sprite. Trigger enter and exit with the tagged player switch the
 * animator's attack flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class enemigoEsqueletoRA : MonoBehaviour
{
    public static enemigoEsqueletoRA instance;
    public float velocidadDeDesplazamiento;
    public bool caminaParaLaDerecha;
    public float tiempoDeMovimiento, tiempoDeEspera;
    float contadorDeMovimientos, contadorDeEspera;
    public Transform limiteIzquierdo, limiteDerecho;
    Rigidbody2D enemigo;

    public SpriteRenderer spriteRendererEnemigo;
    public bool activarAnimacionDeAtaque;
    Animator animacion;


    private void Awake()
    {
        instance = this;
        enemigo = GetComponent<Rigidbody2D>();
        spriteRendererEnemigo = GetComponentInChildren<SpriteRenderer>();
        animacion = GetComponentInChildren<Animator>();
    }

    private void Start()
    {
        //se desancla el transform de los limites 
        limiteIzquierdo.parent = null;
        // Both limits must be detached. As children they would travel with the enemy, and it could
        // never pass them.
        limiteDerecho.parent = null;

        caminaParaLaDerecha = true;

        // Only the first walk lasts exactly tiempoDeMovimiento; later walks are randomized.
        // contadorDeEspera starts at 0.
        contadorDeMovimientos = tiempoDeMovimiento;
    }

    private void Update()
    {
        if (contadorDeMovimientos > 0)
        {
            contadorDeMovimientos -= Time.deltaTime;
            if (caminaParaLaDerecha)
            {
                // Only x is driven; keeping the current y velocity leaves gravity and falls to the
                // physics engine.
                enemigo.linearVelocity = new Vector2(velocidadDeDesplazamiento, enemigo.linearVelocity.y);

                spriteRendererEnemigo.flipX = false;


                // The limit is checked after the velocity is set, so the enemy may go slightly
                // past it before turning back on the next frame.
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

            if (contadorDeMovimientos <= 0)
            {
                // Fully qualified because using System also brings System.Random into scope. The
                // wait is 75% to 125% of tiempoDeEspera, so 2 s gives 1.5 to 2.5 s.
                contadorDeEspera = UnityEngine.Random.Range(tiempoDeEspera * 0.75f, tiempoDeEspera * 1.25f);
            }


            animacion.SetBool("debeCaminar", true);
        }
        else
        {

            // If both timers are at or below zero, for example with tiempoDeMovimiento set to 0,
            // neither branch acts and no timer restarts.
            if (contadorDeEspera > 0)
            {
                contadorDeEspera -= Time.deltaTime;

                // Stops horizontal motion only, keeping y so the enemy still falls while standing.
                enemigo.linearVelocity = new Vector2(0, enemigo.linearVelocity.y);
                if (contadorDeEspera <= 0)
                {
                    contadorDeMovimientos = UnityEngine.Random.Range(tiempoDeMovimiento * 0.75f, tiempoDeMovimiento * 1.25f);
                }
                animacion.SetBool("debeCaminar", false);
            }

        }

    }

    void movimientoEnemigo(bool detectoJugador)
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {

            // The attack flag stays true while the player is inside the trigger and is cleared
            // again in OnTriggerExit2D.
            animacion.SetBool("atacar", true);

        }


    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "jugador")
        {

            animacion.SetBool("atacar", false);
        }
    }



}
