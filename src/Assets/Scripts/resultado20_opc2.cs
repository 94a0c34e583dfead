/*
 * Scores the second answer option in the same way as the first, using valorAsignado2. When an
 * object tagged "jugador" enters its 2D trigger, the value is compared with the current
 * multiplicando times multiplicador. A match adds 50 coins, hides elementoPadre, counts a hit,
 * advances the operation and extends the streak. A mismatch removes coins and a life, counts an
 * error and resets the streak. Awake publishes the static singleton that resultado20 fills, and
 * Start reads the preference that can disable scoring.
 */
using UnityEngine;

public class resultado20_opc2 : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so a later component of this type would overwrite the reference.
	/// </summary>
	public static resultado20_opc2 instance;

	public GameObject elementoPadre;

	public int valorAsignado2;

	public string juegoEnModoConstructor = "no";

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		validarSiEstaEnModoConstructor();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Scoring runs only while the mode string is exactly "no" and the other collider is tagged
		// "jugador".
		if (!(juegoEnModoConstructor == "no") || !(other.tag == "jugador"))
		{
			return;
		}
		// The product is read fresh on each contact. For example, 8 × 5 gives 40.
		int num = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
		if (valorAsignado2 == num)
		{
			aumentarPuntos();
			mostrarEfectoPorAcierto();
			registrarMetricasPorAciertos();
			siguienteOperacion();
			aumentarCantidadAciertosSeguidos();
			nivelControlador.instance.mostrarIconoDeAcierto();
			return;
		}
		nivelControlador.instance.mostrarPanelRespuestaErrada();
		// The touched value is handed over, not the correct product.
		eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado2);
		restarPuntos();
		restarVidasJugador();
		mostrarEfectoPorFalla();
		registrarMetricasPorFalla();
		resetearCantidadAciertosSeguidos();
		nivelControlador.instance.mostrarPanelRespuestaErrada();
	}

	private void aumentarPuntos()
	{
		nivelControlador.instance.monedasRecolectadas += 50;
		uiControlador.instance.actualizarContadorMonedasUI();
	}

	private void mostrarEfectoPorAcierto()
	{
		elementoPadre.SetActive(value: false);
		GameObject original = imagenResultados.instance.destelloAcierto;
		float destroyTime = 0.55f;
		Object.Destroy(Object.Instantiate(original, base.transform.position, base.transform.rotation), destroyTime);
		audioControlador.instance.reproducirEfectoDeSonido(14);
	}

	private void registrarMetricasPorAciertos()
	{
		nivelControlador.instance.aciertos++;
	}

	private void siguienteOperacion()
	{
		nivelControlador.instance.mostrarSiguienteOperacion();
		uiControlador.instance.actualizarOperacionMatematicaUI();
	}

	private void aumentarCantidadAciertosSeguidos()
	{
		nivelControlador.instance.cantidadAciertosSeguidos++;
		// The motivation flag is raised only when the streak count lands exactly on 4, 7 or 9.
		switch (nivelControlador.instance.cantidadAciertosSeguidos)
		{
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

	private void restarPuntos()
	{
		// Coins drop by 10 but bottom out at zero: 12 becomes 2, and 4 becomes 0.
		if (nivelControlador.instance.monedasRecolectadas >= 10)
		{
			nivelControlador.instance.monedasRecolectadas -= 10;
		}
		else
		{
			nivelControlador.instance.monedasRecolectadas = 0;
		}
		uiControlador.instance.actualizarContadorMonedasUI();
	}

	private void restarVidasJugador()
	{
		jugadorControlVidas.instance.restarVidasAlJugador();
	}

	private void mostrarEfectoPorFalla()
	{
		int num = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
		if (valorAsignado2 == num)
		{
			elementoPadre.SetActive(value: false);
		}
		GameObject original = imagenResultados.instance.explosion2;
		float destroyTime = 0.27f;
		Object.Destroy(Object.Instantiate(original, base.transform.position, base.transform.rotation), destroyTime);
		audioControlador.instance.reproducirEfectoDeSonido(13);
	}

	private void registrarMetricasPorFalla()
	{
		nivelControlador.instance.errores++;
	}

	private void resetearCantidadAciertosSeguidos()
	{
		nivelControlador.instance.cantidadAciertosSeguidos = 0;
	}

	public void validarSiEstaEnModoConstructor()
	{
		// Without the key the mode is "no". Any stored string is kept unchanged, and anything
		// other than "no" blocks the trigger.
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
