/*
 * Removes the scene object named after the correct product once the player picks a wrong option.
 * The method recomputes the correct answer from the level controller's multiplicando and
 * multiplicador. It maps that number to an object name, finds the object by name and destroys it.
 * Callers reach the class through a static instance set in Awake, and the last looked-up name
 * stays in a field between calls.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class eliminarNumeroRespuestaCorrectaRA : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and null until an Awake has run. If several copies exist, the last one to
    /// wake overwrites it.
    /// </summary>
    public static eliminarNumeroRespuestaCorrectaRA instance;
    /// <summary>
    /// Only the switch below writes this field. A product that matches no case leaves the name from
    /// the previous call in place, or null if no case has matched yet.
    /// </summary>
    string nombreRespuestaAEliminar;

    public void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// The parameter is the value of the chosen option. Nothing happens when it equals the correct
    /// product, so only wrong answers remove anything. Example: with 7 and 8 the product is 56;
    /// choosing 54 removes numero56RA, while choosing 56 does nothing.
    /// </summary>
    public void eliminarRespuestaCorrectaDespuesDeError(int valorOpcionDerespuesta)
    {
        // Recomputed on every call from the level controller, so it follows whatever
        // multiplication is current at the moment of the wrong pick.
        int sumaRespuestaActualCorrecta = nivelControladorRA.instance.multiplicando * nivelControladorRA.instance.multiplicador;

        if (valorOpcionDerespuesta != sumaRespuestaActualCorrecta)
        {


            // Each case from 0 to 100 assigns the name numero followed by the number and RA, in
            // the same pattern. Products below 0 or above 100 match no case and skip the
            // assignment.
            switch (sumaRespuestaActualCorrecta)
            {
                // A zero factor gives product 0, which has its own object name like every other
                // value.
                case 0:
                    nombreRespuestaAEliminar = "numero0RA";
                    break;
                case 1:
                    nombreRespuestaAEliminar = "numero1RA";
                    break;
                case 2:
                    nombreRespuestaAEliminar = "numero2RA";
                    break;

                case 3:
                    nombreRespuestaAEliminar = "numero3RA";
                    break;

                case 4:
                    nombreRespuestaAEliminar = "numero4RA";
                    break;

                case 5:
                    nombreRespuestaAEliminar = "numero5RA";
                    break;
                case 6:
                    nombreRespuestaAEliminar = "numero6RA";
                    break;

                case 7:
                    nombreRespuestaAEliminar = "numero7RA";
                    break;

                case 8:
                    nombreRespuestaAEliminar = "numero8RA";
                    break;

                case 9:
                    nombreRespuestaAEliminar = "numero9RA";
                    break;

                // Example: 2 × 5 or 10 × 1 both resolve here to numero10RA, because only the
                // product matters, not the factors.
                case 10:
                    nombreRespuestaAEliminar = "numero10RA";
                    break;

                case 11:
                    nombreRespuestaAEliminar = "numero11RA";

                    break;
                case 12:
                    nombreRespuestaAEliminar = "numero12RA";
                    break;

                case 13:
                    nombreRespuestaAEliminar = "numero13RA";
                    break;

                case 14:
                    nombreRespuestaAEliminar = "numero14RA";

                    break;
                case 15:
                    nombreRespuestaAEliminar = "numero15RA";
                    break;
                case 16:
                    nombreRespuestaAEliminar = "numero16RA";
                    break;

                case 17:
                    nombreRespuestaAEliminar = "numero17RA";
                    break;

                case 18:
                    nombreRespuestaAEliminar = "numero18RA";

                    break;

                case 19:
                    nombreRespuestaAEliminar = "numero19RA";

                    break;

                case 20:
                    nombreRespuestaAEliminar = "numero20RA";

                    break;

                case 21:
                    nombreRespuestaAEliminar = "numero21RA";

                    break;
                case 22:
                    nombreRespuestaAEliminar = "numero22RA";
                    break;

                case 23:
                    nombreRespuestaAEliminar = "numero23RA";
                    break;

                case 24:
                    nombreRespuestaAEliminar = "numero24RA";

                    break;

                case 25:
                    nombreRespuestaAEliminar = "numero25RA";
                    break;
                case 26:
                    nombreRespuestaAEliminar = "numero26RA";
                    break;

                case 27:
                    nombreRespuestaAEliminar = "numero27RA";
                    break;

                case 28:
                    nombreRespuestaAEliminar = "numero28RA";

                    break;

                case 29:
                    nombreRespuestaAEliminar = "numero29RA";

                    break;

                case 30:
                    nombreRespuestaAEliminar = "numero30RA";

                    break;

                case 31:
                    nombreRespuestaAEliminar = "numero31RA";

                    break;
                case 32:
                    nombreRespuestaAEliminar = "numero32RA";

                    break;

                case 33:
                    nombreRespuestaAEliminar = "numero33RA";

                    break;

                case 34:
                    nombreRespuestaAEliminar = "numero34RA";

                    break;
                case 35:
                    nombreRespuestaAEliminar = "numero35RA";
                    break;

                case 36:
                    nombreRespuestaAEliminar = "numero36RA";

                    break;

                case 37:
                    nombreRespuestaAEliminar = "numero37RA";

                    break;
                case 38:
                    nombreRespuestaAEliminar = "numero38RA";
                    break;

                case 39:
                    nombreRespuestaAEliminar = "numero39RA";

                    break;

                case 40:
                    nombreRespuestaAEliminar = "numero40RA";

                    break;

                case 41:
                    nombreRespuestaAEliminar = "numero41RA";

                    break;

                case 42:
                    nombreRespuestaAEliminar = "numero42RA";

                    break;
                case 43:
                    nombreRespuestaAEliminar = "numero43RA";

                    break;

                case 44:
                    nombreRespuestaAEliminar = "numero44RA";

                    break;

                case 45:
                    nombreRespuestaAEliminar = "numero45RA";

                    break;
                case 46:
                    nombreRespuestaAEliminar = "numero46RA";

                    break;

                case 47:
                    nombreRespuestaAEliminar = "numero47RA";

                    break;

                case 48:
                    nombreRespuestaAEliminar = "numero48RA";

                    break;

                case 49:
                    nombreRespuestaAEliminar = "numero49RA";

                    break;

                case 50:
                    nombreRespuestaAEliminar = "numero50RA";

                    break;
                case 51:
                    nombreRespuestaAEliminar = "numero51RA";

                    break;

                case 52:
                    nombreRespuestaAEliminar = "numero52RA";

                    break;

                case 53:
                    nombreRespuestaAEliminar = "numero53RA";

                    break;

                case 54:
                    nombreRespuestaAEliminar = "numero54RA";

                    break;

                case 55:
                    nombreRespuestaAEliminar = "numero55RA";

                    break;

                case 56:
                    nombreRespuestaAEliminar = "numero56RA";

                    break;

                case 57:
                    nombreRespuestaAEliminar = "numero57RA";

                    break;

                case 58:
                    nombreRespuestaAEliminar = "numero58RA";

                    break;

                case 59:
                    nombreRespuestaAEliminar = "numero59RA";

                    break;

                case 60:
                    nombreRespuestaAEliminar = "numero60RA";

                    break;

                case 61:
                    nombreRespuestaAEliminar = "numero61RA";

                    break;
                case 62:
                    nombreRespuestaAEliminar = "numero62RA";
                    break;

                case 63:
                    nombreRespuestaAEliminar = "numero63RA";
                    break;

                case 64:
                    nombreRespuestaAEliminar = "numero64RA";

                    break;

                case 65:
                    nombreRespuestaAEliminar = "numero65RA";
                    break;
                case 66:
                    nombreRespuestaAEliminar = "numero66RA";
                    break;

                case 67:
                    nombreRespuestaAEliminar = "numero67RA";
                    break;

                case 68:
                    nombreRespuestaAEliminar = "numero68RA";

                    break;

                case 69:
                    nombreRespuestaAEliminar = "numero69RA";

                    break;

                case 70:
                    nombreRespuestaAEliminar = "numero70RA";

                    break;

                case 71:
                    nombreRespuestaAEliminar = "numero71RA";

                    break;
                case 72:
                    nombreRespuestaAEliminar = "numero72RA";

                    break;

                case 73:
                    nombreRespuestaAEliminar = "numero73RA";

                    break;

                case 74:
                    nombreRespuestaAEliminar = "numero74RA";

                    break;
                case 75:
                    nombreRespuestaAEliminar = "numero75RA";
                    break;

                case 76:
                    nombreRespuestaAEliminar = "numero76RA";

                    break;

                case 77:
                    nombreRespuestaAEliminar = "numero77RA";

                    break;
                case 78:
                    nombreRespuestaAEliminar = "numero78RA";
                    break;

                case 79:
                    nombreRespuestaAEliminar = "numero79RA";

                    break;

                case 80:
                    nombreRespuestaAEliminar = "numero80RA";

                    break;

                case 81:
                    nombreRespuestaAEliminar = "numero81RA";

                    break;

                case 82:
                    nombreRespuestaAEliminar = "numero82RA";

                    break;
                case 83:
                    nombreRespuestaAEliminar = "numero83RA";

                    break;

                case 84:
                    nombreRespuestaAEliminar = "numero84RA";

                    break;

                case 85:
                    nombreRespuestaAEliminar = "numero85RA";

                    break;
                case 86:
                    nombreRespuestaAEliminar = "numero86RA";
                    break;

                case 87:
                    nombreRespuestaAEliminar = "numero87RA";

                    break;

                case 88:
                    nombreRespuestaAEliminar = "numero88RA";

                    break;

                case 89:
                    nombreRespuestaAEliminar = "numero89RA";

                    break;

                case 90:
                    nombreRespuestaAEliminar = "numero90RA";

                    break;

                case 91:
                    nombreRespuestaAEliminar = "numero91RA";

                    break;

                case 92:
                    nombreRespuestaAEliminar = "numero92RA";

                    break;

                case 93:
                    nombreRespuestaAEliminar = "numero93RA";

                    break;

                case 94:
                    nombreRespuestaAEliminar = "numero94RA";

                    break;

                case 95:
                    nombreRespuestaAEliminar = "numero95RA";

                    break;
                case 96:
                    nombreRespuestaAEliminar = "numero96RA";
                    break;

                case 97:
                    nombreRespuestaAEliminar = "numero97RA";
                    break;

                case 98:
                    nombreRespuestaAEliminar = "numero98RA";

                    break;
                case 99:
                    nombreRespuestaAEliminar = "numero99RA";
                    break;
                // Highest product handled. For example, 10 × 10 lands here, while 11 × 10 = 110
                // falls through with no assignment.
                case 100:
                    nombreRespuestaAEliminar = "numero100RA";
                    break;

            }

            // GameObject.Find searches only active objects by exact name and returns null when
            // none matches. An inactive or already removed number object is therefore not found.
            GameObject nombreRespuestaEncontrada = GameObject.Find(nombreRespuestaAEliminar);

            if (nombreRespuestaEncontrada != null)
            {
                // Destroy takes effect after the current Update loop, so the object can still be
                // found by name until then.
                Destroy(nombreRespuestaEncontrada);
            }
            else
            {
                // Reached when no active object carries the name, for instance on a later wrong
                // pick for the same product after its object was removed earlier.
                Debug.Log("No existe ");
            }
        }
    }
}
