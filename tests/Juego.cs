// Test helper: a fresh game for each test (new PlayerPrefs folder, no objects, the example's
// scene builders), and the server stand-in started once on a free loopback port.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Ejemplo;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each test gets its own game, and Dispose runs
/// after it.
/// </summary>
public abstract class Juego : IDisposable
{
    static bool servidor;
    static readonly object candado = new object();

    protected Juego(bool conServidor = true)
    {
        // The lock and the flag start the server only once per process.
        lock (candado)
        {
            if (conServidor && !servidor) { IniciarServidor(); servidor = true; }
        }
        // Without a server the variable is cleared, so the game gets no server address.
        Environment.SetEnvironmentVariable("SERVIDOR_JUEGO", conServidor ? Servidor : null);
        // A new folder per test gives an empty PlayerPrefs.
        Environment.SetEnvironmentVariable("DATOS_JUEGO", Path.Combine(Path.GetTempPath(), "juego-pruebas", Guid.NewGuid().ToString("N")));
        Anfitrion.Reiniciar();
        UnityEngine.Debug.mostrar = false;
        Escenas.Registrar();
    }

    protected static string Servidor;

    // The server stand-in runs inside the test process, so that it ends with it.
    static void IniciarServidor()
    {
        // Port 0 lets the system pick a free port. The listener is stopped so that the server can
        // take that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        MethodInfo principal = Assembly.Load("servidor").EntryPoint;
        // A background thread, so the server does not keep the process alive.
        new Thread(() => principal.Invoke(null, new object[] { new[] { puerto.ToString() } })) { IsBackground = true }.Start();
        // Polls up to 200 times, 50 ms apart (about 10 seconds), until the server accepts a
        // connection.
        for (int i = 0; i < 200; i++)
        {
            try { new TcpClient("127.0.0.1", puerto).Dispose(); break; }
            catch (SocketException) { Thread.Sleep(50); }
        }
        Servidor = "http://127.0.0.1:" + puerto;
    }

    // Loads a scene and runs its first frame (Start).
    protected static void Abrir(string escena) { Anfitrion.Cargar(escena); Anfitrion.Fotograma(); }
    protected static string Hacer(string orden) { return Comandos.Ejecutar(orden); }
    protected static GameObject Objeto(string nombre) { return Comandos.Objeto(nombre); }
    protected static string Escena { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// Any exception the game recorded during the test fails it here.
    /// </summary>
    public void Dispose() { Assert.Empty(Anfitrion.excepciones); }
}
