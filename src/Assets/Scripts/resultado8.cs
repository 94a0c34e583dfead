using UnityEngine;

public class resultado8 : MonoBehaviour
{
    public int valorDeLaRespuesta;
    public GameObject[] opcionesDeResultado;
    private int posicionOpcionDerespuesta0;
    private int posicionOpcionDerespuesta1;
    private int posicionOpcionDerespuesta2;
    private bool opcionDerespuestaElegida0;
    private bool opcionDerespuestaElegida1;
    private bool opcionDerespuestaElegida2;
    int valorRespuestaAleatoria1;
    int valorRespuestaAleatoria2;
    Sprite nombreNumeroParaAsignar;
    public SpriteRenderer spriteOpcionResltado0;
    public SpriteRenderer spriteOpcionResltado1;
    public SpriteRenderer spriteOpcionResltado2;

    void Start()
    {
        this.opcionDerespuestaElegida0 = false;
        this.opcionDerespuestaElegida1 = false;
        this.opcionDerespuestaElegida2 = false;
        this.spriteOpcionResltado0 = opcionesDeResultado[0].GetComponent<SpriteRenderer>();
        this.spriteOpcionResltado1 = opcionesDeResultado[1].GetComponent<SpriteRenderer>();
        this.spriteOpcionResltado2 = opcionesDeResultado[2].GetComponent<SpriteRenderer>();
        this.definirPosicionOpcionDeRespuesta0(); //es el primero por que el valor de la respuesta debe estar si o si
        this.definirPosicionOpcionDeRespuesta1();
        this.definirPosicionOpcionDeRespuesta2();

    }

    void definirPosicionOpcionDeRespuesta0()
    {
        posicionOpcionDerespuesta0 = Random.Range(0,3); //se calcula una posicion aleatoria entre 0 y 2 - ya que es el valor de la respuesta por eso es el primero en valorarse
        switch (this.posicionOpcionDerespuesta0)
        {
            case (0):
                resultado8_opc1.instance.valorAsignado1 = this.valorDeLaRespuesta;
            break;
            case (1):
                resultado8_opc2.instance.valorAsignado2 = this.valorDeLaRespuesta;
            break;
            case (2):
                resultado8_opc3.instance.valorAsignado3 = this.valorDeLaRespuesta;
            break;
        }
        this.asignarImagenOpcionDeRespuesta(this.posicionOpcionDerespuesta0, this.valorDeLaRespuesta);
    }

    void definirPosicionOpcionDeRespuesta1()
    {
        posicionOpcionDerespuesta1 = Random.Range(0,3); //se calcula una posicion aleatoria para el proximo valor entre 0,1,2
        while (posicionOpcionDerespuesta1 == posicionOpcionDerespuesta0)
        {
            posicionOpcionDerespuesta1 = Random.Range(0,3); //si las posiciones coneciden se vuelve a calcular una nueva posicion para el valor como la posicion del valor de la opcion 0 no va a ser igual a este valor se garantiza que la posicion de este sera aleatoria -> 1 o 2-> la posicion 0 es ocupada por el valor de la respuesta
        }//a partir de este punto cabe aclarar que el valor de la respuesta si o si debe estar en alguna de las opciones de respuesta - esto es importante para la creacion de los valores aleatorios
        if(valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2 ) //previene que a la resta y la suma de variables al valor de la respuesta den negativos o mayores a a 4 - el valor mayor que puede tomar es 4 por que siempre tiene que estar incluido el valor inicial - ej :3-1(2)+4(7) 
        //cabe aclarar que es un margen poco realista entre las posibles respuestas osease no hay data fucnion en la cual la resptesta de 0,1,2 nunca se van a escojer la resta de menor +1 -2 con respecto al valor de la respues  
        //ta correcta, esto es para evitar confusiones con el numero maximo de dedos a la izquieda = 3 
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            valorRespuestaAleatoria1 = Random.Range(valor1,valor2); //la respuesta = posiciones a la derecha entre 1 y 3 con respecto al valor de la respuesta 
        }
        else if(valorDeLaRespuesta == 3)//previene las limitaciones fisicas de 3 en la posiciones con respecto a 3 no puede estar ni en 4 ni en 12(10+4-2)
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            int valor3 = valorDeLaRespuesta -1;
            int valor4 = valorDeLaRespuesta -3;
            int opcion1 = Random.Range(valor1, valor2);
            int opcion2 = Random.Range(valor3, valor4);
            int opcion_aleatoria = Random.Range(0,2);
            if(opcion_aleatoria == 0)
            {
                valorRespuestaAleatoria1 = opcion2;
            }
            else
            {
                valorRespuestaAleatoria1 = opcion1;
            }
        }
        else //previene las limitaciones fisicas de 4 en la posiciones con respecto a 4 no puede nunca estar en cero 
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            int valor3 = valorDeLaRespuesta -1;
            int valor4 = valorDeLaRespuesta -4;
            
            int opcion1 = Random.Range(valor1, valor2);
            int opcion2 = Random.Range(valor3, valor4);
            int opcion_aleatoria = Random.Range(0,2);
            if(opcion_aleatoria == 0)
            {
                valorRespuestaAleatoria1 = opcion2;
            }
            else
            {
                valorRespuestaAleatoria1 = opcion1;
            }
        }//a partir de esta linea los if y else de definirPosicionOpcionDeRespuesta1 y definirPosicionOpcionDeRespuesta2 son iguales cambia el name con el que asigna 
        //los valores a las opciones de resultado y la forma en que se verifica que efectivamente el valor de la respuesta correcta no esta y cuando se debe asignar
        switch(posicionOpcionDerespuesta1)
        {
            case(0):
            resultado8_opc1.instance.valorAsignado1 = valorRespuestaAleatoria1;
            break;
            case(1):
            resultado8_opc2.instance.valorAsignado2 = valorRespuestaAleatoria1;
            break;
            case(2):
            resultado8_opc3.instance.valorAsignado3 = valorRespuestaAleatoria1;
            break;
        }
        this.asignarImagenOpcionDeRespuesta(this.posicionOpcionDerespuesta1, valorRespuestaAleatoria1);
    }

    void definirPosicionOpcionDeRespuesta2()//antes de este metodo se define la posicion de las primeras dos opciones de resultado, en este metodo se define la posicion de la ultima
    {
        if(!opcionDerespuestaElegida0)//el como se definen las opciones siempre aumentan en 1 a medida que se asignan las opciones de resultado
        {                 //despues de asignadas las opciones anteriores no hay forma de que quede vacia la que sigue
            posicionOpcionDerespuesta2 = 0;
        }
        else if(!opcionDerespuestaElegida1)
        {
            posicionOpcionDerespuesta2 = 1;
        }
        else if(!opcionDerespuestaElegida2)
        {
            posicionOpcionDerespuesta2 = 2;
        }

        if(valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2 )
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            valorRespuestaAleatoria2 = Random.Range(valor1,valor2); //la respuesta = posiciones a la derecha entre 1 y 3 con respecto al valor de la respuesta
            while(valorRespuestaAleatoria1 == valorRespuestaAleatoria2)      //se verifica que los valores aleatorios no sean le mismo entre si
            {
                valorRespuestaAleatoria2 = Random.Range(valor1,valor2); 
            }
        }
        else if(valorDeLaRespuesta == 3)
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            int valor3 = valorDeLaRespuesta -1;
            int valor4 = valorDeLaRespuesta -3;
            int opcion1 = Random.Range(valor1, valor2);
            while(valorRespuestaAleatoria1 == opcion1)   
            {
                opcion1 = Random.Range(valor1,valor2);
            }         
            int opcion2 = Random.Range(valor3, valor4);
            while(valorRespuestaAleatoria1 == opcion2)
            {
                opcion2 = Random.Range(valor3, valor4);
            }
            int opcion_aleatoria = Random.Range(0,2);
            if(opcion_aleatoria == 0)
            {
                valorRespuestaAleatoria2 = opcion2;
            }
            else
            {
                valorRespuestaAleatoria2 = opcion1;
            }
        }
        else
        {
            int valor1= valorDeLaRespuesta +1;
            int valor2 = valorDeLaRespuesta +4;
            int valor3 = valorDeLaRespuesta -1;
            int valor4 = valorDeLaRespuesta -4;
            
            int opcion1 = Random.Range(valor1, valor2);
            while(valorRespuestaAleatoria1 == opcion1)
            {
                opcion1 = Random.Range(valor1,valor2);
            }
            int opcion2 = Random.Range(valor3, valor4);
            while(valorRespuestaAleatoria1 == opcion2)
            {
                opcion2 = Random.Range(valor3, valor4);
            }
            
            int opcion_aleatoria = Random.Range(0,2);
            if(opcion_aleatoria == 0)
            {
                valorRespuestaAleatoria2 = opcion2;
            }
            else
            {
                valorRespuestaAleatoria2 = opcion1;
            }
        }//se le asigna el valor a la ultima opcion a la cual le hacia falta verificar que el valor de 
        switch(posicionOpcionDerespuesta2) //la respuesta correcta no estaba
        {
            case(0):
            resultado8_opc1.instance.valorAsignado1 = valorRespuestaAleatoria2;
            break;
            case(1):
            resultado8_opc2.instance.valorAsignado2 = valorRespuestaAleatoria2;
            break;
            case(2):
            resultado8_opc3.instance.valorAsignado3 = valorRespuestaAleatoria2;
            break;
        }
        this.asignarImagenOpcionDeRespuesta(this.posicionOpcionDerespuesta2, valorRespuestaAleatoria2);
    }
   
    //se asigna la imagen a cada opcion con respecto a la posicion de la opcion y el valor de la respuesta
    void asignarImagenOpcionDeRespuesta (int posicionOpcionDerespuesta, int valor)
    { 
        switch (valor)
        {
            case (0): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero0;
                break;
            case (1): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero1;
                break;
            case (2): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero2;
                break;
            case (3): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero3;
                break;

            case (4): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero4;
                break;
            case (5): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero5;
                break;
            case (6): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero6;
                break;
            case (7): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero7;
                break;

            case (8): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero8;
                break;
            case (9): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero9;
                break;
            case (10): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero10;
                break;
            case (11): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero11;
                break;

            case (12): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero12;
                break;
            case (13): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero13;
                break;
            case (14): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero14;
                break;
            case (15): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero15;
                break;

            case (16): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero16;
                break;
            case (17): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero17;
                break;
            case (18): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero18;
                break;
            case (19): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero19;
                break;

            case (20): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero20;
                break;
            case (21): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero21;
                break;
            case (22): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero22;
                break;
            case (23): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero23;
                break;

            case (24): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero24;
                break;
            case (25): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero25;
                break;
            case (26): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero26;
                break;
            case (27): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero27;
                break;

            case (28): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero28;
                break;
            case (29): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero29;
                break;
            case (30): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero30;
                break;
            case (31): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero31;
                break;

            case (32): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero32;
                break;
            case (33): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero33;
                break;
            case (34): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero34;
                break;
            case (35): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero35;
                break;

            case (36): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero36;
                break;
            case (37): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero37;
                break;
            case (38): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero38;
                break;
            case (39): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero39;
                break;

            case (40): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero40;
                break;
            case (41): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero41;
                break;
            case (42): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero42;
                break;
            case (43): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero43;
                break;

            case (44): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero44;
                break;
            case (45): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero45;
                break;
            case (46): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero46;
                break;
            case (47): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero47;
                break;

            case (48): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero48;
                break;
            case (49): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero49;
                break;
            case (50): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero50;
                break;
            case (51): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero51;
                break;

            case (52): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero52;
                break;
            case (53): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero53;
                break;
            case (54): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero54;
                break;
            case (55): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero55;
                break;

            case (56): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero56;
                break;
            case (57): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero57;
                break;
            case (58): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero58;
                break;
            case (59): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero59;
                break;

            case (60): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero60;
                break;
            case (61): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero61;
                break;
            case (62): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero62;
                break;
            case (63): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero63;
                break;

            case (64): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero64;
                break;
            case (65): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero65;
                break;
            case (66): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero66;
                break;
            case (67): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero67;
                break;

            case (68): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero68;
                break;
            case (69): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero69;
                break;
            case (70): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero70;
                break;
            case (71): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero71;
                break;

            case (72): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero72;
                break;
            case (73): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero73;
                break;
            case (74): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero74;
                break;
            case (75): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero75;
                break;

            case (76): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero76;
                break;
            case (77): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero77;
                break;
            case (78): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero78;
                break;
            case (79): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero79;
                break;

            case (80): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero80;
                break;
            case (81): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero81;
                break;
            case (82): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero82;
                break;
            case (83): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero83;
                break;

            case (84): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero84;
                break;
            case (85): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero85;
                break;
            case (86): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero86;
                break;
            case (87): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero87;
                break;

            case (88): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero88;
                break;
            case (89): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero89;
                break;
            case (90): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero90;
                break;
            case (91): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero91;
                break;

            case (92): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero92;
                break;
            case (93): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero93;
                break;
            case (94): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero94;
                break;
            case (95): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero95;
                break;

            case (96): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero96;
                break;
            case (97): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero97;
                break;
            case (98): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero98;
                break;
            case (99): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero99;
                break;

            case (100): 
                this.nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero100;
                break;
        }
        switch (posicionOpcionDerespuesta)
        {
            case (0): 
            this.opcionDerespuestaElegida0 = true;
            this.spriteOpcionResltado0.sprite = this.nombreNumeroParaAsignar;
            break;

            case (1): 
            this.opcionDerespuestaElegida1 = true;
            this.spriteOpcionResltado1.sprite = this.nombreNumeroParaAsignar;
            break;

            case (2): 
            this.opcionDerespuestaElegida2 = true;
            this.spriteOpcionResltado2.sprite = this.nombreNumeroParaAsignar;
            break;
        }
    }
    
}
