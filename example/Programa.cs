// The start: does Unity's part. Loads a program's first scene (menuPrincipal, or the rhythm game's
// escena_principal named on the command line), runs frames and reads commands, one a line, from standard input.
using System;
using UnityEngine;

namespace Ejemplo
{
    public static class Programa
    {
        public static void Main(string[] args)
        {
            string primera = args.Length > 0 ? args[0] : "menuPrincipal";
            if (primera != "menuPrincipal" && primera != "escena_principal")
            {
                Console.Error.WriteLine("El juego empieza en menuPrincipal (por defecto) o en escena_principal (el juego de ritmo); el resto se alcanza desde los menús.");
                Environment.Exit(2);
            }
            Escenas.Registrar();
            Anfitrion.Cargar(primera);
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
