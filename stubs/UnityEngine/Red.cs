// Stand-in for Unity's UnityEngine.Networking (real HTTP through HttpClient; the setting
// SERVIDOR_JUEGO replaces scheme and host of every URL), UnityEngine.SceneManagement,
// UnityEngine.AI (an agent that walks straight to its destination) and UnityEngine.Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
        public void AddField(string clave, string valor) { campos.Add(new KeyValuePair<string, string>(clave, valor ?? "")); }
        public void AddField(string clave, int valor) { AddField(clave, valor.ToString()); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { public string text { get; internal set; } = ""; }
    public class DownloadHandlerBuffer : DownloadHandler { }
    public class UploadHandler { internal byte[] datos; }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] datos) { this.datos = datos; } }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string url, method;
        public DownloadHandler downloadHandler = new DownloadHandlerBuffer();
        public UploadHandler uploadHandler;
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        HttpContent contenido;
        readonly Dictionary<string, string> cabeceras = new Dictionary<string, string>();

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Post(string url, WWWForm form)
        {
            return new UnityWebRequest(url, "POST") { contenido = new FormUrlEncodedContent(form.campos) };
        }
        public void SetRequestHeader(string nombre, string valor) { cabeceras[nombre] = valor; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task tarea = Enviar();
            // The frame waits for the answer, so that a request is done when its coroutine resumes.
            return new UnityWebRequestAsyncOperation { terminado = () => { tarea.Wait(); return true; } };
        }

        async Task Enviar()
        {
            string servidor = Environment.GetEnvironmentVariable("SERVIDOR_JUEGO");
            if (string.IsNullOrEmpty(servidor)) { Fallar("Cannot resolve destination host"); return; }
            var uri = new Uri(url);
            string destino = servidor.TrimEnd('/') + uri.PathAndQuery;
            try
            {
                var mensaje = new HttpRequestMessage(new HttpMethod(method), destino);
                if (uploadHandler != null)
                {
                    contenido = new ByteArrayContent(uploadHandler.datos);
                    if (cabeceras.TryGetValue("Content-Type", out var tipo)) contenido.Headers.TryAddWithoutValidation("Content-Type", tipo);
                }
                mensaje.Content = contenido;
                foreach (var c in cabeceras.Where(c => c.Key != "Content-Type")) mensaje.Headers.TryAddWithoutValidation(c.Key, c.Value);
                var respuesta = await cliente.SendAsync(mensaje).ConfigureAwait(false);
                downloadHandler.text = await respuesta.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (respuesta.IsSuccessStatusCode) result = Result.Success;
                else { error = "HTTP/1.1 " + (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase; result = Result.ProtocolError; }
            }
            catch (Exception ex) { Fallar(ex.Message); }
        }

        void Fallar(string mensaje) { error = mensaje; result = Result.ConnectionError; }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Dispose releases the request's native
        /// resources.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Motor.escenaActiva }; }
        public static void LoadScene(string nombre) { Motor.escenaPorCargar = nombre; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour, IMovil
    {
        public float speed = 3.5f, stoppingDistance;
        public bool updateRotation = true, updateUpAxis = true;
        Vector3? destino;
        public bool pathPending { get { return false; } } // the path is found at once
        public float remainingDistance { get { return destino.HasValue ? Vector3.Distance(transform.position, destino.Value) : 0f; } }
        public bool SetDestination(Vector3 d) { destino = d; return true; }
        public void Mover(float dt)
        {
            if (enabled && destino.HasValue && remainingDistance > stoppingDistance) transform.position = Vector3.MoveTowards(transform.position, destino.Value, speed * dt);
        }
    }
}

namespace UnityEngine.Android
{
    public static class Permission
    {
        public const string Microphone = "android.permission.RECORD_AUDIO";
        /// <summary>
        /// Always true in this stub, unlike Unity, which reports whether the user has granted the
        /// permission.
        /// </summary>
        public static bool HasUserAuthorizedPermission(string permiso) { return true; }
        /// <summary>
        /// Empty in this stub, whereas Unity asks the user through the system's permission dialog.
        /// </summary>
        public static void RequestUserPermission(string permiso) { }
    }
}
