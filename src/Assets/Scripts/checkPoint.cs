/*
 * Reacts to the player touching it: the controller first switches every checkpoint to
 * checkPointOff, then this one shows checkPointOn and its position becomes the respawn point.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour
{
    public SpriteRenderer spriteCheckPoint;
    public Sprite checkPointOff, checkPointOn;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "jugador")
        {
            // Must run before the sprite change below, otherwise this checkpoint would also be
            // switched off.
            checkPointControlador.instance.desactivarCheckPoint();
            spriteCheckPoint.sprite = checkPointOn;
            checkPointControlador.instance.setPuntoReaparicionJugador(transform.position);
        }
    }

    public void apagarCheckPoint()
    {
        spriteCheckPoint.sprite = checkPointOff;
    }
}
