/*
 * Reads the input field's text on every frame and logs it to the Unity console.
 */
using UnityEngine;
using UnityEngine.UI; 

public class scriptControlLoguin : MonoBehaviour
{
    public InputField inputField;

    void Update()
    {
        CapturarTexto();
    }

    public void CapturarTexto()
    {
        string textoCapturado = inputField.text;

        Debug.Log("Texto ingresado: " + textoCapturado);
    }
}
