using UnityEngine;
using UnityEngine.UI;

//resultado32_opc1: esta clase es para la 1era opcion de resultado de las operaciones matematicas de 3ro de primaria
public class resultado32_opc1: MonoBehaviour{

	public static resultado32_opc1 instance;

	//estas variables son para el uso de mensajes mediante el prefs.
	public string juegoEnModoConstructor="no";

	public GameObject elementoPadre;
	public int valorAsignado1;

	private void Awake(){//metodo awake para tener control entre las otras clases

        instance=this;
    }

	void Start(){
		validarSiEstaEnModoConstructor();
	}

	/*este metodo se activa al momento de entrar al trigger del collider del objeto
	* en este caso al entrar el objeto del personaje 
	*/
    void OnTriggerEnter2D(Collider2D other) {

		/*haciendo la comparativa del texto tag que se asocio al carro del personaje en 
		este caso se le ha asignado jugador.*/
		if(juegoEnModoConstructor=="no"){//para que solo suceda en el modo de juego normal
			if(other.tag=="jugador")
			{
				/*guardar el valor en una variable de la multiplicacion para guardar 
				el resultado de la operacion y compararlo con un if.*/
				int producto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

				/*if para comparar si el valor de la operacion es igual a la respuesta
				* seleccionada, osea es la respuesta correcta o incorrecta*/
				if(valorAsignado1== producto)
				{
					/*instrucciones cuando es la respuesta correcta*/
					
					aumentarPuntos();

					mostrarEfectoPorAcierto();

					registrarMetricasPorAciertos();

					siguienteOperacion();

					aumentarCantidadAciertosSeguidos();

					nivelControlador.instance.mostrarIconoDeAcierto(); 

				
				}

				else
				{
					/*instrucciones cuando la respuesta seleccionada es incorrecta*/
					nivelControlador.instance.mostrarPanelRespuestaErrada();

					eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);

					restarPuntos();
					
					restarVidasJugador();
					
					mostrarEfectoPorFalla();

					registrarMetricasPorFalla();

					resetearCantidadAciertosSeguidos();

					nivelControlador.instance.mostrarPanelRespuestaErrada();

						
				}
			}
		}				
    }

	private void aumentarPuntos(){
		nivelControlador.instance.monedasRecolectadas=nivelControlador.instance.monedasRecolectadas+50;	
		uiControlador.instance.actualizarContadorMonedasUI(); 
	}

	private void mostrarEfectoPorAcierto(){
		
		// desaparece el padre de los objetos 
		elementoPadre.SetActive(false);

		//mostrar el prefab destelloAcierto
		float segundos = 0.55f;
		GameObject destelloAcierto = Instantiate (imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);
		Destroy (destelloAcierto, segundos);

		//sonido de aciertos
		audioControlador.instance.reproducirEfectoDeSonido(14);
	}

	private void registrarMetricasPorAciertos(){
		nivelControlador.instance.aciertos=nivelControlador.instance.aciertos+1;
	}

	private void siguienteOperacion(){
		nivelControlador.instance.mostrarSiguienteOperacion();
		/*actualizar los uis de puntos que consigue el jugador
		* y la operacion matematica total con resultados*/	
		uiControlador.instance.actualizarOperacionMatematicaUI();
	}

	private void aumentarCantidadAciertosSeguidos(){
		nivelControlador.instance.cantidadAciertosSeguidos=nivelControlador.instance.cantidadAciertosSeguidos+1;

		switch(nivelControlador.instance.cantidadAciertosSeguidos){
			case 4:
				nivelControlador.instance.mostrarTextoDeMotivacion=true;
				break;
			
			case 7:
				nivelControlador.instance.mostrarTextoDeMotivacion=true;
				break;
			
			case 9:
				nivelControlador.instance.mostrarTextoDeMotivacion=true;
				break;
		}
	}

	private void restarPuntos(){
		if(nivelControlador.instance.monedasRecolectadas>=10){
			nivelControlador.instance.monedasRecolectadas=nivelControlador.instance.monedasRecolectadas-10;		
		}
		else{
			nivelControlador.instance.monedasRecolectadas=0;
		}
		
		//actualizar el UI de puntos que consigue el jugador.
		uiControlador.instance.actualizarContadorMonedasUI(); 
	}

	/*reducir la vida actual del personaje ya que la respuesta seleccionada es incorrecta.*/
	private void restarVidasJugador(){
		jugadorControlVidas.instance.restarVidasAlJugador();
	}

	private void mostrarEfectoPorFalla(){

		int producto = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

		if(valorAsignado1 == producto){
			// desaparece el padre de los objetos 
			elementoPadre.SetActive(false);
		}
		
		//mostrar el prefab explosion2
		float segundos = 0.27f;
		GameObject explosion2 = Instantiate (imagenResultados.instance.explosion2, transform.position, transform.rotation);
		Destroy (explosion2, segundos);

		//sonido de falla en la explosion2
		audioControlador.instance.reproducirEfectoDeSonido(13);
	}

	private void registrarMetricasPorFalla(){
		nivelControlador.instance.errores=nivelControlador.instance.errores+1;	
	}

	private void resetearCantidadAciertosSeguidos(){
		nivelControlador.instance.cantidadAciertosSeguidos=0;
	}

	public void validarSiEstaEnModoConstructor(){
		if (PlayerPrefs.HasKey("juego_en_modo_constructor")) {
			juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");

			if(juegoEnModoConstructor=="si"){
				juegoEnModoConstructor="si";
			}
			else if(juegoEnModoConstructor=="no"){
				juegoEnModoConstructor="no";
			}
		}else{
			//el prefs no existe. el juego no fue ejecutado desde la vista constructor.
			juegoEnModoConstructor="no";
		}
	}
}
