using TMPro;
using UnityEngine;

public class resultado63_opc1 : MonoBehaviour
{
    //Validación para obtener el estado del juego (en modo constructor) desde otro script
    public static resultado63_opc1 instance;

    //--------------------------------------------------------------------

    public string juegoEnModoConstructor = "no";


    //Crear variables de tipo publico
    public GameObject elementoPadre;
    public int valorAsignado1;

    //---------------------------------------------------------------------

    //Inicializando la validación del gameobject que necesita el script con otro script
    void Awake(){
        instance=this;
    }

    //Inicializa las variables del script
    void Start(){
        validarSiEstaEnModoConstructor();
    }

//---------------------------------------------------------------


    //Detecta la colisión con otro objeto aplicando la física
    void OnTriggerEnter2D(Collider2D other){
        if(juegoEnModoConstructor=="no" && other.tag=="jugador"){
            int valorRespuestaPregunta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
            if(valorAsignado1 == valorRespuestaPregunta){
                aumentarPuntos();
                mostrarEfectoPorAcierto();
                registrarMetricasPorAciertos();
                siguienteOperacion();
                aumentarCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarIconoDeAcierto();
            }else{
                nivelControlador.instance.mostrarPanelRespuestaErrada();
                eliminarNumeroRespuestaCorrecta.instance.eliminarRespuestaCorrectaDespuesDeError(valorAsignado1);
                restarPuntos();
                restarVidasJugador();
                mostrarEfectoPorFalla();
                registrarMetricasPorFalla();
                resetearCantidadAciertosSeguidos();
                nivelControlador.instance.mostrarPanelRespuestaErrada();
            }
            validarFinalizacionDelNivel();
        }
    }

//-------------------------------------------------------------------

//Metodo para sumar puntos si acierta 
    private void aumentarPuntos(){
        //Tomar el contador de monedas y sumar 50 monedas por respuesta correcta
        nivelControlador.instance.monedasRecolectadas+=50;
        uiControlador.instance.actualizarContadorMonedasUI();
    }
//Metodo para ocultar el elemto con la misma posicion si acierta las preguntas y mostrar el efecto de destello
    private void mostrarEfectoPorAcierto(){
        elementoPadre.SetActive(false);
        GameObject destello = Instantiate(imagenResultados.instance.destelloAcierto, transform.position, transform.rotation); 
        Destroy(destello, 0.55f);
        audioControlador.instance.reproducirEfectoDeSonido(14);

    }
//Metodo para registrar las métricas si acierta 
    private void registrarMetricasPorAciertos(){
        nivelControlador.instance.aciertos++;
    }
//Metodo para llamar el siguiente reto
    private void siguienteOperacion(){
        nivelControlador.instance.mostrarSiguienteOperacion();
        uiControlador.instance.actualizarOperacionMatematicaUI();
    }
//Metodo para contar la cantidad de aciertos seguidos dependiendo de la cantidad, este le asigna un valor a la variable para mostrar imagen de felicitación
    private void aumentarCantidadAciertosSeguidos(){
            nivelControlador.instance.cantidadAciertosSeguidos++;
        switch(nivelControlador.instance.cantidadAciertosSeguidos){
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

//---------------------------------------------------------------

//Metodo para restar puntos si falla la pregunta
    private void restarPuntos(){
        if(nivelControlador.instance.monedasRecolectadas >= 10){
            nivelControlador.instance.monedasRecolectadas-=10;
        }else{
            nivelControlador.instance.monedasRecolectadas = 0;
        }
        uiControlador.instance.actualizarContadorMonedasUI();
    }
//Metodo para restar una vida si falla
    private void restarVidasJugador(){
        jugadorControlVidas.instance.restarVidasAlJugador();
    }
//Metodo para desaparecer el elemento del resultado correcto y mostrar el efecto de falla 
    private void mostrarEfectoPorFalla(){
        
        int valorRespuestaPregunta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;
        if(valorAsignado1 == valorRespuestaPregunta){
            elementoPadre.SetActive(false);
        }
        GameObject explosion = Instantiate(imagenResultados.instance.explosion2, transform.position, transform.rotation); 
        Destroy(explosion, 0.27f);
        audioControlador.instance.reproducirEfectoDeSonido(13);
    }
//Metodo para registrar las métricas de fallas
    private void registrarMetricasPorFalla(){
        nivelControlador.instance.errores++;
    }
//Metodo que el rsetear la cantidad de aciertos seguidos y no muestra la imagen de felicitación
    private void resetearCantidadAciertosSeguidos(){
        nivelControlador.instance.cantidadAciertosSeguidos = 0;
    }
//Metodo para saber si es la última pregunta de la tabla
    private void validarFinalizacionDelNivel(){
        string nombreReferenciaEscena = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if(nombreReferenciaEscena == "tablaDel7"){
            nivelControlador.instance.terminarNivel();
        }
    }
//--------------------------------------------------------------------

public void validarSiEstaEnModoConstructor(){
        if(PlayerPrefs.HasKey("juego_en_modo_constructor")){
            juegoEnModoConstructor = PlayerPrefs.GetString("juego_en_modo_constructor");
            if(juegoEnModoConstructor == "si"){
                juegoEnModoConstructor = "si";
            }else if(juegoEnModoConstructor == "no"){
                juegoEnModoConstructor = "no";
            }
            
        }else{
            juegoEnModoConstructor = "no";
        } 
    }


}
