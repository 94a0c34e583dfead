/*
 * Handles the player touching the first answer option. When a collider tagged "jugador" enters,
 * the value that resultado81 wrote into valorAsignado1 is compared with the product of
 * nivelControlador's multiplicando and multiplicador. A match adds coins, plays the hit effect,
 * moves to the next operation and extends the streak. A mismatch costs coins and a life, plays the
 * miss effect and resets the streak. In the scene named "tablaDel9", every touch, right or wrong,
 * also ends the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class resultado81_opc1 : MonoBehaviour
{

	/// <summary>
	/// Set in Awake so resultado81 can write valorAsignado1 from its Start.
	/// </summary>
	public static resultado81_opc1 instance;
	public GameObject elementoPadre;
	public int valorAsignado1;

	public string juegoEnModoConstructor = "no";

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		validarSiEstaEnModoConstructor ();
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		// Touches are handled only when the stored mode is exactly "no". Any other stored string
		// disables them.
		if (juegoEnModoConstructor == "no") {
			if (other.tag == "jugador") {
				int numeroMultiplicador = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

				if (valorAsignado1 == numeroMultiplicador) {
					aumentarPuntos ();
					mostrarEfectoPorAcierto ();
					registrarMetricasPorAciertos ();
					siguienteOperacion ();
					aumentarCantidadAciertosSeguidos ();
					nivelControlador.instance.mostrarIconoDeAcierto ();
				} else {
					nivelControlador.instance.mostrarPanelRespuestaErrada ();
					// Passes the touched wrong value, not the product.
					eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError (valorAsignado1);

					restarPuntos ();
					restarVidasJugador ();
					mostrarEfectoPorFalla ();
					registrarMetricasPorFalla ();
					resetearCantidadAciertosSeguidos ();
					nivelControlador.instance.mostrarPanelRespuestaErrada ();
				}

				validarFinalizacionDelNivel ();
			}
		}
	}


	private void aumentarPuntos ()
	{
		// Each hit adds 50 coins.
		nivelControlador.instance.monedasRecolectadas += 50;
		uiControlador.instance.actualizarContadorMonedasUI ();
	}

	private void mostrarEfectoPorAcierto ()
	{
		elementoPadre.SetActive (false);
		// The sparkle instance is destroyed 0.55 s after it is created.
		GameObject mostrarEfecto = Instantiate (imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
		Destroy (mostrarEfecto, 0.55f);

		audioControlador.instance.reproducirEfectoDeSonido (14);
	}

	private void registrarMetricasPorAciertos ()
	{
		nivelControlador.instance.aciertos++;
	}

	private void siguienteOperacion ()
	{
		nivelControlador.instance.mostrarSiguienteOperacion ();
		uiControlador.instance.actualizarOperacionMatematicaUI ();
	}

	private void aumentarCantidadAciertosSeguidos ()
	{
		nivelControlador.instance.cantidadAciertosSeguidos++;

		// Only streak counts of exactly 4, 7 and 9 raise the motivation flag. Other counts leave
		// it unchanged.
		switch (nivelControlador.instance.cantidadAciertosSeguidos) {
		case 4:
			nivelControlador.instance.mostrarTextoDeMotivacion = true;
			break;
		case 7:
			nivelControlador.instance.mostrarTextoDeMotivacion = true;
			break;
		case 9:
			nivelControlador.instance.mostrarTextoDeMotivacion = true;
			break;
		}
	}

	private void restarPuntos ()
	{

		// Coins never go below zero. For example, 25 becomes 15, but 7 becomes 0.
		if (nivelControlador.instance.monedasRecolectadas >= 10) {
			nivelControlador.instance.monedasRecolectadas -= 10;
		} else {
			nivelControlador.instance.monedasRecolectadas = 0;
		}

		uiControlador.instance.actualizarContadorMonedasUI ();
	}

	private void restarVidasJugador ()
	{
		jugadorControlVidas.instance.restarVidasAlJugador ();   //Esto es para controlar las vidas del jugador.
	}

	private void mostrarEfectoPorFalla ()
	{
		int numeroMultiplicador = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
		if ((valorAsignado1 == numeroMultiplicador)) {
			elementoPadre.SetActive (false);
		}

		// The explosion instance is destroyed 0.27 s after it is created.
		GameObject mostrarEfecto = Instantiate (imagenResultados.instance.explosion2, transform.position, transform.rotation);
		Destroy (mostrarEfecto, 0.27f);

		audioControlador.instance.reproducirEfectoDeSonido (13);
	}

	private void registrarMetricasPorFalla ()
	{
		nivelControlador.instance.errores++;
	}

	private void resetearCantidadAciertosSeguidos ()
	{
		nivelControlador.instance.cantidadAciertosSeguidos = 0;
	}

	private void validarFinalizacionDelNivel ()
	{
		if (SceneManager.GetActiveScene ().name == "tablaDel9") {
			nivelControlador.instance.terminarNivel ();
		}
	}



	public void validarSiEstaEnModoConstructor ()
	{
		// Without the key the mode defaults to "no". A stored value other than "si" or "no" is
		// kept as it is.
		if (PlayerPrefs.HasKey ("juego_en_modo_constructor")) {

			juegoEnModoConstructor = PlayerPrefs.GetString ("juego_en_modo_constructor");

			if (juegoEnModoConstructor == "si") {
				juegoEnModoConstructor = "si";
			} else if (juegoEnModoConstructor == "no") {
				juegoEnModoConstructor = "no";
			}

		} else {
			juegoEnModoConstructor = "no";
		}
	}


}
