using UnityEngine;
using UnityEngine.UI; 

public class scriptControlLoguin : MonoBehaviour
{
    public InputField inputField;

    void Start()
    {
        string textoCapturado = inputField.text;
    }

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
