using UnityEngine;

public class coleccionables : MonoBehaviour
{
    public string juegoEnModoConstructor = "no";
    //BOOLEAN
    public bool esUnaMoneda;
    public bool esUnCorazon;
    public bool esUnaGema;
    public bool esLaNotaDo;
    public bool esLaNotaRe;
    public bool esLaNotaMi;
    public bool esLaNotaFa;
    public bool esLaNotaSol;
    public bool esLaNotaLa;
    public bool esLaNotaSi;
    private bool estaRecolectada;

    //GAMEOBJECT - PREFABS
    public GameObject efectoTomarMoneda;
    private void Start()
    {
        validarSiEstaEnModoConstructor();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "jugador" && !estaRecolectada && juegoEnModoConstructor == "no")
        {
            if (esUnaMoneda)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(6);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esUnCorazon)
            {
                //aumentar la vida del jugador en 1
                jugadorControlVidas.instance.aumentarVidasAlJugador();
                //instanciar el sonido del prefaf de corazon
                audioControlador.instance.reproducirEfectoDeSonido(7);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if (esUnaGema)
            {
                //agregar este objeto a las gemas que ha recolectado el jugador
                nivelControlador.instance.gemasRecolectadas = nivelControlador.instance.gemasRecolectadas + 10;
                //actualizar el contador en pantalla de gemas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorGemasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de gema
                audioControlador.instance.reproducirEfectoDeSonido(6);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            // NOTAS MUSICALES
            if(esLaNotaDo)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(68);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }

            if(esLaNotaRe)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(69);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esLaNotaMi)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(70);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esLaNotaFa)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(71);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esLaNotaSol)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(72);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esLaNotaLa)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(73);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
            if(esLaNotaSi)
            {
                //agregar este objeto a las monedas que ha recolectado el jugador
                nivelControlador.instance.monedasRecolectadas++;
                //actualizar el contador en pantalla de monedas con respecto a la cantidad recolectada.
                uiControlador.instance.actualizarContadorMonedasUI();
                //instanciar y crear el efecto del sonido de moneda
                Instantiate(efectoTomarMoneda, transform.position, transform.rotation);
                //instanciar el sonido del prefaf de moneda
                audioControlador.instance.reproducirEfectoDeSonido(74);
                //indicar que este objeto ya ha sido recolectado y destruirlo
                estaRecolectada = true;
                Destroy(gameObject);
            }
        }
    }
    // verificar si esta en Modo constructor o no.
    public void validarSiEstaEnModoConstructor()
    {
        //validacion del modo constructor, para ver si se ha activado o desactivado.
        if (PlayerPrefs.HasKey("juego_en_modo_constructor"))
        {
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
