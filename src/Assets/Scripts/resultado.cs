/*
 * Fills three answer slots for one question: the correct value from valorDeLaRespuesta and two
 * other numbers. On Start, the correct value goes to a random slot, the first other number to a
 * different random slot, and the second other number to whichever slot is still free. Each chosen
 * number is written to the matching resultado_opc1, resultado_opc2 or resultado_opc3 instance.
 * Each number is also shown as a sprite, taken from imagenResultados.instance, on both a world
 * SpriteRenderer and a UI Image. The three placement methods share the position fields, the "slot
 * taken" flags and valorRespuestaAleatoria1, so they only work when called in the order Start
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Behaviour that builds the answer options once, in Start, and keeps their slot positions and
/// values in private fields; nothing is recalculated per frame.
/// </summary>
public class resultado : MonoBehaviour
{
    /// <summary>
    /// Three scene objects, one per slot, indexed 0 to 2; Start reads the SpriteRenderer of each,
    /// so the array needs at least three entries.
    /// </summary>
    public GameObject[] opcionesDeResultado;

    /// <summary>
    /// Slot index (0, 1 or 2) picked for the correct value, for the first other number and for the
    /// second other number; the first two are drawn at random and must differ.
    /// </summary>
    private int posicionOpcionDerespuesta0;
    private int posicionOpcionDerespuesta1;
    private int posicionOpcionDerespuesta2;
    /// <summary>
    /// Set to true by asignarImagenOpcionDeRespuesta when a slot receives a sprite;
    /// definirPosicionOpcionDeRespuesta2 reads them to find the one slot not yet used.
    /// </summary>
    private bool opcionDerespuestaElegida0;
    private bool opcionDerespuestaElegida1;
    private bool opcionDerespuestaElegida2;
    /// <summary>
    /// The two other numbers placed beside the correct value; the second is drawn so it differs
    /// from the first.
    /// </summary>
    private int valorRespuestaAleatoria1;
    private int valorRespuestaAleatoria2;


    /// <summary>
    /// The correct value for this question; it is read only during Start, so it has to be set
    /// beforehand.
    /// </summary>
    public int valorDeLaRespuesta;
    /// <summary>
    /// Scratch holder for the sprite chosen by the value switch in asignarImagenOpcionDeRespuesta;
    /// it is not cleared between calls.
    /// </summary>
    private Sprite nombreNumeroParaAsignar;

    /// <summary>
    /// Public, but Start overwrites all three with the SpriteRenderer found on opcionesDeResultado,
    /// so any value assigned in the Inspector is replaced.
    /// </summary>
    public SpriteRenderer spriteOpcionResltado0;
    public SpriteRenderer spriteOpcionResltado1;
    public SpriteRenderer spriteOpcionResltado2;

    /// <summary>
    /// UI images that get the same sprite as the matching world SpriteRenderer, so slot 0 pairs
    /// with imagenBoton0 and so on.
    /// </summary>
    public Image imagenBoton0;
    public Image imagenBoton1;
    public Image imagenBoton2;

    // Start is called before the first frame update
    void Start()
    {
        // Flags start cleared so the free-slot search in definirPosicionOpcionDeRespuesta2 sees
        // only the slots filled during this Start.
        opcionDerespuestaElegida0 = false;
        opcionDerespuestaElegida1 = false;
        opcionDerespuestaElegida2 = false;

        // Indices 0, 1 and 2 of opcionesDeResultado line up with slot numbers 0, 1 and 2 used by
        // every switch below.
        spriteOpcionResltado0 = opcionesDeResultado[0].GetComponent<SpriteRenderer>();
        spriteOpcionResltado1 = opcionesDeResultado[1].GetComponent<SpriteRenderer>();
        spriteOpcionResltado2 = opcionesDeResultado[2].GetComponent<SpriteRenderer>();

        // Order matters: the second call compares against posicionOpcionDerespuesta0, and the
        // third relies on the flags set by the first two and on valorRespuestaAleatoria1.
        definirPosicionOpcionDeRespuesta0();
        definirPosicionOpcionDeRespuesta1();
        definirPosicionOpcionDeRespuesta2();
    }
       
    //---------------------------------------------------------------------------------------
    //La funcion de abajo definira un lugar de forma aletaria donde posicionar la opcion 
    //de respuesta correcta
    void definirPosicionOpcionDeRespuesta0()
    {
        // Unity's integer Random.Range excludes the upper bound, so this yields 0, 1 or 2, one per
        // slot.
        posicionOpcionDerespuesta0 = Random.Range(0, 3);
        // Slot 0 maps to resultado_opc1, slot 1 to resultado_opc2 and slot 2 to resultado_opc3;
        // each instance must be available when Start runs, or the access throws.
        switch (posicionOpcionDerespuesta0)
        {
            case 0:
                // The correct value is stored on the slot's object so that object holds the number
                // the slot shows.
                resultado_opc1.instance.valorAsignado1 = valorDeLaRespuesta;
                break;

            case 1:
                resultado_opc2.instance.valorAsignado2 = valorDeLaRespuesta;
                break;

            case 2:
                resultado_opc3.instance.valorAsignado3 = valorDeLaRespuesta;
                break;

        }

        // Shows the correct value's sprite in the chosen slot and marks that slot as taken.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta0, valorDeLaRespuesta);
    }
    //---------------------------------------------------------------------------------
    void definirPosicionOpcionDeRespuesta1()
    {
        //predero un valor de forma aleutoria para posicinoar una resupuesta incorrecta en
        //esta opcion, y solando si esta en la misma posicion donde se asigno 
        //la opcion de respuesta de la funcion anterior 
        //sera aleatoria para evitar que el boton con la opcion seleccionada 
        //sea siempre el unico boton con el mismo contenido insertado 
        posicionOpcionDerespuesta1 = Random.Range(0, 3);
        // Redraws until the slot differs from the correct value's slot; with three slots and one
        // excluded, each draw has a two-in-three chance to end the loop.
        while (posicionOpcionDerespuesta1 == posicionOpcionDerespuesta0)
        {
            posicionOpcionDerespuesta1 = Random.Range(0, 3);
        }

        //------------------------------------------------------------
        //generando un valor de forma aletoria en esta sección
        //para posicionarlo en la combiacion de respuesta 
        //que contendra un valor incorrecto
        //-------------------------------------------------------------
        if (valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2) {

            // For a correct value of 0, 1 or 2, the other number is always above it:
            // Random.Range(v + 1, v + 4) gives v + 1 to v + 3, so for v = 2 the result is 3, 4 or
            // 5.
            int maximoValor = valorDeLaRespuesta + 4;
            int minimoValor = valorDeLaRespuesta + 1;
            valorRespuestaAleatoria1 = Random.Range(minimoValor, maximoValor);
        
        }else if (valorDeLaRespuesta == 3) {

            // The upper candidate again spans v + 1 to v + 3, which is 4, 5 or 6 when v is 3.
            int maximoValor = valorDeLaRespuesta + 4;
            int minimoValor = valorDeLaRespuesta + 1;
            // The second candidate's bounds are v - 1 and v - 3, which are 2 and 0 when v is 3.
            int maximoValor1 = valorDeLaRespuesta - 3;
            int minimoValor1 = valorDeLaRespuesta - 1;
            int aleatorio = Random.Range(minimoValor, maximoValor);
            int aleatorio1 = Random.Range(minimoValor1, maximoValor1);
            // Random.Range(0, 2) returns 0 or 1, so the lower-bound candidate and the upper
            // candidate are each picked about half the time.
            valorRespuestaAleatoria1 = Random.Range(0, 2) == 0 ? aleatorio1 : aleatorio;
        }else{

                // For any correct value above 3 the same upper candidate is drawn, so v = 10 gives
                // 11, 12 or 13.
                int maximoValor = valorDeLaRespuesta + 4;
                int minimoValor = valorDeLaRespuesta + 1;
                // The second candidate here uses bounds v - 1 and v - 4, one step wider than the v
                // == 3 branch.
                int maximoValor1 = valorDeLaRespuesta - 4;
                int minimoValor1 = valorDeLaRespuesta - 1;
                int aleatorio = Random.Range(minimoValor, maximoValor);
                int aleatorio1 = Random.Range(minimoValor1, maximoValor1);
                // Same coin flip as above decides which of the two candidates becomes the first
                // other number.
                valorRespuestaAleatoria1 = Random.Range(0, 2) == 0 ? aleatorio1 : aleatorio;
         }
        
        //selecionando la opcion y asignando el valor 
        switch (posicionOpcionDerespuesta1)
        {
            // Writes the first other number to the slot chosen above, which is never the correct
            // value's slot.
            case 0:
                resultado_opc1.instance.valorAsignado1 = valorRespuestaAleatoria1;
                break;

            case 1:
                resultado_opc2.instance.valorAsignado2 = valorRespuestaAleatoria1 ;
                break;

            case 2:
                resultado_opc3.instance.valorAsignado3 = valorRespuestaAleatoria1 ;
                break;

        }

        // Displays the first other number and sets the flag for its slot, leaving exactly one flag
        // false for the next method.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta1, valorRespuestaAleatoria1);
    }

    //------------------------------------------------------------------
    void definirPosicionOpcionDeRespuesta2()
    {

        //definiendo donde va la tercera opcion de respuesca
        if (!opcionDerespuestaElegida0)
        {
            // The first slot whose flag is still false is the free one; since the two earlier
            // slots differ, exactly one flag remains false at this point.
            posicionOpcionDerespuesta2 = 0;
        }
        else if (!opcionDerespuestaElegida1)
        {
            // Reached only when slot 0 is already taken.
            posicionOpcionDerespuesta2 = 1;
        }
        else if (!opcionDerespuestaElegida2)
        {
            // Reached only when slots 0 and 1 are both taken; if all three were taken, none of
            // these branches would run and the field would keep its old value.
            posicionOpcionDerespuesta2 = 2;
        }
        //------------------------------------------------------------
        //generando un valor de forma aletoria en esta sección
        //para posicionarlo en la combiacion de respuesta 
        //que contendra un valor incorrecto
        //-------------------------------------------------------------
        if (valorDeLaRespuesta == 0 || valorDeLaRespuesta == 1 || valorDeLaRespuesta == 2) {

            // Same upper range as the first other number: v + 1 to v + 3.
            int maximoValor = valorDeLaRespuesta + 4;
            int minimoValor = valorDeLaRespuesta + 1;

            // The first draw may repeat the first other number, which the loop below removes.
            valorRespuestaAleatoria2 = Random.Range(minimoValor, maximoValor);
            // Redraws until the value differs from valorRespuestaAleatoria1; the range holds three
            // values and only one is excluded, so for v = 1 with the first other number 3, the
            // result ends as 2 or 4.
            while (valorRespuestaAleatoria1 == valorRespuestaAleatoria2)
            {
                valorRespuestaAleatoria2 = Random.Range(minimoValor, maximoValor);
            }
        
        }else if (valorDeLaRespuesta == 3) {

            // Same bounds as the first other number's v == 3 branch, but each candidate is redrawn
            // until it differs from valorRespuestaAleatoria1.
            int maximoValor = valorDeLaRespuesta + 4;
            int minimoValor = valorDeLaRespuesta + 1;
            int minimoValor1 = valorDeLaRespuesta - 1;
            int maximoValor1 = valorDeLaRespuesta - 3;
            int aleatorio = Random.Range(minimoValor, maximoValor);
            // Keeps the upper candidate from matching the first other number, so neither possible
            // outcome of the coin flip repeats it.
            while (valorRespuestaAleatoria1 == aleatorio)
            {
                aleatorio = Random.Range(minimoValor, maximoValor);
            }
            // The lower-bound candidate gets the same repeat check as the upper one.
            int aleatorio1 = Random.Range(minimoValor1, maximoValor1);
            while (valorRespuestaAleatoria1 == aleatorio1)
            {
                aleatorio1 = Random.Range(minimoValor1, maximoValor1);
            }
            // Both candidates already differ from the first other number, so either pick keeps the
            // three shown numbers apart from valorRespuestaAleatoria1.
            valorRespuestaAleatoria2 = Random.Range(0, 2) == 0 ? aleatorio1 : aleatorio;

        }else{


                // General branch for correct values above 3, using the same bounds as the first
                // other number's general branch.
                int maximoValor = valorDeLaRespuesta + 4;
                int minimoValor = valorDeLaRespuesta + 1;
                int maximoValor1 = valorDeLaRespuesta - 4;
                int minimoValor1 = valorDeLaRespuesta - 1;
                // Upper candidate, v + 1 to v + 3, redrawn while it equals the first other number.
                int aleatorio = Random.Range(minimoValor, maximoValor);
                while (valorRespuestaAleatoria1 == aleatorio)
                {
                    aleatorio = Random.Range(minimoValor, maximoValor);
                }
                // Lower-bound candidate, redrawn while it equals the first other number.
                int aleatorio1 = Random.Range(minimoValor1, maximoValor1);
                while (valorRespuestaAleatoria1 == aleatorio1)
                {
                    aleatorio1 = Random.Range(minimoValor1, maximoValor1);
                }
                // Coin flip between the two checked candidates chooses the second other number.
                valorRespuestaAleatoria2 = Random.Range(0, 2) == 0 ? aleatorio1 : aleatorio;

        }


        //selecionando la opcion y asignando el valor 
        switch (posicionOpcionDerespuesta2)
        {
            // The free slot found above receives the second other number on its resultado_opc
            // object.
            case 0:
                resultado_opc1.instance.valorAsignado1 = valorRespuestaAleatoria2;
                break;

            case 1:
                resultado_opc2.instance.valorAsignado2 = valorRespuestaAleatoria2;
                break;

            case 2:
                resultado_opc3.instance.valorAsignado3 = valorRespuestaAleatoria2;
                break;

        }

        // Displays the last number in the remaining slot, so all three slots have sprites after
        // Start.
        asignarImagenOpcionDeRespuesta(posicionOpcionDerespuesta2, valorRespuestaAleatoria2);

    }
    
    //------------------------------------------------------------------------
    void asignarImagenOpcionDeRespuesta(int posicionOpcionDerespuesta , int valor)
    {
        // Maps a numeric value to the matching sprite field on imagenResultados.instance, case by
        // case from 0 to 100; the chosen sprite is stored in nombreNumeroParaAsignar before the
        // slot switch below uses it.
        switch (valor)
        {

            // Each case reads one field, so every value that can be shown needs its sprite
            // assigned on imagenResultados.
            case 0 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero0;
                break;

            case 1 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero1;
                break;

            case 2 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero2;
                break;

            case 3:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero3;
                break;

            case 4 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero4;
                break;

            case 5 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero5;
                break;

            case 6 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero6;
                break;

            case 7 :
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero7;
                break;

            case 8:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero8;
                break;

            case 9:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero9;
                break;

            case 10:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero10;
                break;
            case 11:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero11;
                break;
            case 12:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero12;
                break;
            case 13:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero13;
                break;
            case 14:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero14;
                break;
            case 15:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero15;
                break;
            case 16:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero16;
                break;

            case 17:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero17;
                break;
            case 18:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero18;
                break;
            case 19:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero19;
                break;
            case 20:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero20;
                break;
            case 21:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero21;
                break;
            case 22:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero22;
                break;
            case 23:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero23;
                break;

            case 24:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero24;
                break;
            case 25:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero25;
                break;
            case 26:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero26;
                break;
            case 27:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero27;
                break;
            case 28:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero28;
                break;
            case 29:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero29;
                break;
            case 30:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero30;
                break;

            case 31:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero31;
                break;
            case 32:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero32;
                break;
            case 33:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero33;
                break;
            case 34:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero34;
                break;
            case 35:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero35;
                break;
            case 36:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero36;
                break;
            case 37:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero37;
                break;
            case 38:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero38;
                break;
            case 39:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero39;
                break;

            case 40:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero40;
                break;
            case 41:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero41;
                break;
            case 42:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero42;
                break;
            case 43:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero43;
                break;
            case 44:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero44;
                break;
            case 45:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero45;
                break;
            case 46:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero46;
                break;
            case 47:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero47;
                break;
            case 48:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero48;
                break;
            case 49:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero49;
                break;
            case 50:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero50;
                break;

            case 51:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero51;
                break;
            case 52:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero52;
                break;

            case 53:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero53;
                break;
            case 54:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero54;
                break;
            case 55:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero55;
                break;
            case 56:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero56;
                break;
            case 57:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero57;
                break;
            case 58:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero58;
                break;
            case 59:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero59;
                break;

            case 60:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero60;
                break;
            case 61:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero61;
                break;
            case 62:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero62;
                break;
            case 63:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero63;
                break;
            case 64:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero64;
                break;
            case 65:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero65;
                break;
            case 66:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero66;
                break;
            case 67:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero67;
                break;
            case 68:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero68;
                break;
            case 69:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero69;
                break;
            case 70:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero70;
                break;
            case 71:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero71;
                break;
            case 72:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero72;
                break;
            case 73:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero73;
                break;
            case 74:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero74;
                break;
            case 75:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero75;
                break;
            case 76:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero76;
                break;
            case 77:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero77;
                break;
            case 78:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero78;
                break;
            case 79:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero79;
                break;

            case 80:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero80;
                break;
            case 81:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero81;
                break;
            case 82:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero82;
                break;
            case 83:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero83;
                break;
            case 84:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero84;
                break;
            case 85:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero85;
                break;
            case 86:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero86;
                break;
            case 87:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero87;
                break;
            case 88:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero88;
                break;
            case 89:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero89;
                break;

            case 90:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero90;
                break;
            case 91:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero91;
                break;
            case 92:

                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero92;
                break;
            case 93:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero93;
                break;
            case 94:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero94;
                break;
            case 95:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero95;
                break;
            case 96:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero96;
                break;
            case 97:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero97;
                break;
            case 98:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero98;
                break;
            case 99:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero99;
                break;
            // 100 is the highest value with a sprite; any value outside 0 to 100 matches no case,
            // so the sprite left by the previous call is used instead.
            case 100:
                nombreNumeroParaAsignar = imagenResultados.instance.imagenPrefabNumero100;
                break;

        }


        // Slot index picks which pair of renderer and UI image gets the sprite and which flag is
        // set.
        switch (posicionOpcionDerespuesta)
        {
            case 0:

                // Setting the flag here is what lets definirPosicionOpcionDeRespuesta2 work out
                // the free slot.
                opcionDerespuestaElegida0 = true;
                // Updates the world SpriteRenderer taken from opcionesDeResultado[0] in Start.
                spriteOpcionResltado0.sprite = nombreNumeroParaAsignar;
                // The UI Image receives the same sprite, so both displays of slot 0 show one
                // number.
                imagenBoton0.sprite = nombreNumeroParaAsignar;
                break;

            case 1:

                opcionDerespuestaElegida1 = true;
                spriteOpcionResltado1.sprite = nombreNumeroParaAsignar;
                imagenBoton1.sprite = nombreNumeroParaAsignar;
                break;

            case 2:

                opcionDerespuestaElegida2 = true;
                spriteOpcionResltado2.sprite = nombreNumeroParaAsignar;
                imagenBoton2.sprite = nombreNumeroParaAsignar;
                break;
        }
    }

    /// <summary>
    /// Public method with no parameters that only writes a fixed message to the Unity console; it
    /// reads no slot or value.
    /// </summary>
    public void clic() {

        // Logs the same text on every call, with no information about which option was used.
        Debug.Log("clic...........");

    }
}
