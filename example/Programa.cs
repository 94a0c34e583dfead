// The start: does Unity's part. Loads the first scene (menuPrincipal, or the one named on the
// command line), runs frames and reads commands, one a line, from standard input.
using System;
using UnityEngine;

namespace Ejemplo
{
    public static class Programa
    {
        public static void Main(string[] args)
        {
            Escenas.Registrar();
            Anfitrion.Cargar(args.Length > 0 ? args[0] : "menuPrincipal");
            Anfitrion.Fotograma();
            Console.WriteLine("Escena: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ". Escribe 'ayuda' para ver las órdenes.");
            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                if (linea.Trim() == "salir") break;
                try { Console.WriteLine(Comandos.Ejecutar(linea)); }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException) { Console.WriteLine("error: " + e.Message); }
            }
        }
    }
}
