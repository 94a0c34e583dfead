    using UnityEngine;
    using TMPro;                        //Libreria de TextMeshpro
    using UnityEngine.SceneManagement;

    /// <summary>
    /// One answer option. On contact with the player it checks valorAsignado1 against multiplicando
    /// * multiplicador and then rewards or penalizes.
    /// </summary>
    public class resultado11_opc1 : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, before any Start in the scene, so resultado11 can assign valorAsignado1
        /// through it during its Start. If several copies exist, the last one to wake is kept.
        /// </summary>
        public static resultado11_opc1 instance;                    //Creamos una instancia de esta clase, para asi tambien poder referenciar este script sin necesidad de arrastrar componentes

        public GameObject elementoPadre;                            
        public int valorAsignado1;    
        public string juegoEnModoConstructor = "no";                                      


        void Awake()
        {
            instance = this;        //instancio para usar "resultado11_opc1.instance" en otros scripts
        }

        //---------Llamados a las funciones necesarias para iniciar el script
        void Start()
        {
            validarSiEstaEnModoConstructor();                       //Validar si el juego esta en modo constructor
        }

    /*-------Evento al momento de entrar en contacto con esta opcion----*/
        void OnTriggerEnter2D(Collider2D other)
        {
            // Only the exact text "no" enables the reaction. Any other value read from PlayerPrefs
            // turns the option off.
            if(juegoEnModoConstructor == "no"){ //Significa que salimos el modo constructor
                    if (other.tag == "jugador")         //Contacto con el jugador
                    {
                        int valorObjetivoDeLaRespueta = 0;

                        // The target is kept in a local, so later calls in this handler cannot
                        // change which branch runs.
                        valorObjetivoDeLaRespueta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;


                        if (valorAsignado1 == valorObjetivoDeLaRespueta)
                        {
                            aumentarPuntos();
                            mostrarEfectoPorAcierto();
                            registrarMetricasPorAciertos();
                            siguienteOperacion();
                            aumentarCantidadAciertosSeguidos();
                            nivelControlador.instance.mostrarIconoDeAcierto();                //Mostrar el icono de acierto que vendria siendo la palomita
                        }
                        else
                        {
                            nivelControlador.instance.mostrarPanelRespuestaErrada();                      //Mostrar panel de respuesta errada
                            
                            eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);      //Eliminar la opcion que contenga el valor correcto, por si el jugador no quiere reintentar la operacion                            

                            restarPuntos();
                            restarVidasJugador();
                            mostrarEfectoPorFalla();
                            registrarMetricasPorFalla();
                            resetearCantidadAciertosSeguidos();
                            nivelControlador.instance.mostrarPanelRespuestaErrada();                      //Mostrar panel de respuesta errada               
                        }
                    }
            }

        }
        /*--------------------Funciones--------------------------------- */
        private void aumentarPuntos(){
            nivelControlador.instance.monedasRecolectadas += 50;
            uiControlador.instance.actualizarContadorMonedasUI();   
        }
        private void mostrarEfectoPorAcierto(){
            elementoPadre.SetActive(false);					//opciones ocultar
            GameObject instancia = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation);  //traer que imagen de acierto es
            // The hit effect lasts 0.55 s and the miss effect 0.27 s before Destroy removes it.
            Destroy(instancia, 0.55f);								                //destruir efecto de acierto
            audioControlador.instance.reproducirEfectoDeSonido(14);
        }
        private void registrarMetricasPorAciertos(){
            nivelControlador.instance.aciertos += 1;    //incrementar en 1 los aciertos, cada que se pasa al siguiente nivel
        }
        private void siguienteOperacion(){
            nivelControlador.instance.mostrarSiguienteOperacion();           //Mostrar la siguiente operacion
            uiControlador.instance.actualizarOperacionMatematicaUI();        //Actualizar la operacion que se visualiza en la UI
        }
        private void aumentarCantidadAciertosSeguidos(){
            nivelControlador.instance.cantidadAciertosSeguidos += 1;       //incrementa la cantidad de aciertos 
            // The motivation flag is set only at a streak of exactly 4, 7 or 9. Other counts leave
            // it as it was, and it is never reset here.
            switch(nivelControlador.instance.cantidadAciertosSeguidos){     //dependiendo la cantidad de aciertos se muestran los textos de motivacion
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
        /*----- O ----- */
        private void restarPuntos(){
            // The count never drops below zero. 25 coins become 15, while 4 coins become 0.
            if(nivelControlador.instance.monedasRecolectadas >= 10){
                nivelControlador.instance.monedasRecolectadas -= 10;
            }else{
                nivelControlador.instance.monedasRecolectadas = 0;
            }
            uiControlador.instance.actualizarContadorMonedasUI();   
        }
        private void restarVidasJugador(){
            jugadorControlVidas.instance.restarVidasAlJugador();    //restar una vida para que el jugador aprenda de la equivocacion
        }
        private void mostrarEfectoPorFalla(){
            int valorObjetivoDeLaRespueta = 0;                      //Calcular la operacion
            valorObjetivoDeLaRespueta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;    

            // Compares against the product of the current operands. The options are hidden only
            // when this option holds that value.
            if (valorAsignado1 == valorObjetivoDeLaRespueta){       //como no se oculta en el mostrarEfectoDeAcierto, se oculta aqui
                elementoPadre.SetActive(false);
            }
            GameObject instancia = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation);  //mostrar efectos
            Destroy(instancia, 0.27f);
            // Always plays sound 13, whatever the scene, unlike resultado10_opc3, which switches
            // to 22 in "tablaDel2".
            audioControlador.instance.reproducirEfectoDeSonido(13);
        }
        private void registrarMetricasPorFalla(){
            nivelControlador.instance.errores += 1;     //incrementar en 1 los errores, cada que se pasa al siguiente nivel
        }
        private void resetearCantidadAciertosSeguidos(){
            nivelControlador.instance.cantidadAciertosSeguidos = 0; //vuelve la cantidad de aciertos a 0                                
        }

        /*---Validar si estamos en modo constructor--- */
        public void validarSiEstaEnModoConstructor()
        {
            if(PlayerPrefs.HasKey("juego_en_modo_constructor"))
            {
                // A saved value other than "si" or "no" stays as read, and the trigger then does
                // nothing.
                juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
                if(juegoEnModoConstructor == "si")
                {
                    juegoEnModoConstructor = "si";
                }
                else if(juegoEnModoConstructor == "no")
                {
                    juegoEnModoConstructor = "no";
                }
            }
            else
            {
                // With no saved key the option works in normal play.
                juegoEnModoConstructor = "no";
            }
        }    

    }
