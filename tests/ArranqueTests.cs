using Ejemplo;
using TMPro;
using UnityEngine;
using Xunit;

// The build's first job: a script of the first commit runs in the engine stand-in's player loop.
public class ArranqueTests : Juego
{
    [Fact]
    public void IniciarSesionConCorreoMalFormadoMuestraElAvisoYDejaLosCamposEditables()
    {
        var g = new GameObject("panelInicioDeSesion");
        var sesion = Escenas.Poner<iniciarSesion>(g);
        sesion.textosInformativos = new[] { "correo no válido", "contraseña corta", "", "", "", "validando" };
        Anfitrion.Fotograma();
        sesion.inputUsuario.text = "no-es-un-correo";
        sesion.inputContraseña.text = "12345678";

        sesion.IniciarSesion();

        // The expected text is the first entry set in textosInformativos above, so reordering that
        // array changes what this assert checks.
        Assert.Equal("correo no válido", sesion.textInformacion.text);
        Assert.True(sesion.inputUsuario.interactable && sesion.inputContraseña.interactable);
    }
}
