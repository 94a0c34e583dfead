// Stand-in for the game's PHP server: answers every .php path that the game's scripts post to.
// In memory, one process, listening on 127.0.0.1 only. Every answer is computed from what was
// posted, in the bare words and JSON shapes that the scripts compare and parse. Only the path
// matters (the engine stand-in rewrites scheme and host, see SERVIDOR_JUEGO).
// The licence server always refuses, so the game stays in demo mode.
// Start: dotnet run --project stubs/servidor -- 5080     (the port; 5080 when omitted)
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

int puerto = 5080;
if (args.Length > 0 && (!int.TryParse(args[0], out puerto) || puerto < 1 || puerto > 65535))
{
    Console.Error.WriteLine("Uso: servidor [puerto]   (por defecto 5080)");
    return 1;
}

var builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{puerto}");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();

var candado = new object();
var cuentas = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase); // correo -> campos
var niveles = new List<Nivel>();
var estadisticas = new List<Dictionary<string, string>>();

// registrarusuario.php (crearCuenta.cs): nombre, correo, contraseña, perfil, edad, fechaCreacion.
app.MapPost("/scripts/registrarusuario.php", async (HttpContext ctx) =>
{
    var c = await Campos(ctx.Request);
    string correo = Campo(c, "correo").Trim(), perfil = Campo(c, "perfil");
    if (correo == "" || Campo(c, "contraseña") == "" || Campo(c, "nombre") == "" || perfil == "")
        return Texto(ctx, "NoCuenta");
    bool estudiante = perfil.Contains("estudiante", StringComparison.OrdinalIgnoreCase)
                   || perfil.Contains("alumno", StringComparison.OrdinalIgnoreCase);
    lock (candado)
    {
        if (cuentas.ContainsKey(correo)) return Texto(ctx, "Existe");
        cuentas[correo] = c;
    }
    return Texto(ctx, estudiante ? "usuarioRolEstudianteCreado" : "usuarioRolPadreCreado");
});

// validarLoginWp.php (iniciarSesion.cs compares with ==): correo, contraseña.
app.MapPost("/scripts/validarLoginWp.php", async (HttpContext ctx) =>
{
    var c = await Campos(ctx.Request);
    Dictionary<string, string>? cuenta;
    lock (candado) cuentas.TryGetValue(Campo(c, "correo").Trim(), out cuenta);
    if (cuenta == null) return Texto(ctx, "NoUsuario");
    return Texto(ctx, Campo(cuenta, "contraseña") == Campo(c, "contraseña") ? "Bienvenido" : "incorrecta");
});

// The licence server always refuses (never "Activado", never "codigo-activo").
app.MapPost("/scripts/sam/activar-codigo.php", async (HttpContext ctx) =>
{
    var c = await Campos(ctx.Request);
    return Texto(ctx, Campo(c, "codigo") == "" || Campo(c, "correo") == "" ? "Error" : "Fallo");
});
app.MapPost("/scripts/get-estado-codigo.php", (HttpContext ctx) => Texto(ctx, "codigo-inactivo"));

// guardar-nivel.php (LevelManager.cs, JSON body): jsonNivel (the level object), correoUsuario,
// nombreNivel, visualizacionDelNivel, dateTimeDelJugador, numeroDeTablaHaConstruir.
app.MapPost("/scripts/guardar-nivel.php", async (HttpContext ctx) =>
{
    var cuerpo = LeerJson(await LeerTexto(ctx.Request)) as JsonObject;
    JsonNode? nivel = cuerpo?["jsonNivel"];
    if (nivel is JsonValue v && v.TryGetValue(out string? textoNivel)) nivel = LeerJson(textoNivel);
    string correo = Cadena(cuerpo?["correoUsuario"]).Trim(), nombre = Cadena(cuerpo?["nombreNivel"]);
    if (nivel is not JsonObject objetoNivel || correo == "" || nombre == "")
    {
        ctx.Response.StatusCode = 400;
        return Texto(ctx, "Error");
    }
    string fecha = Cadena(cuerpo?["dateTimeDelJugador"]);
    var nuevo = new Nivel(correo, nombre, objetoNivel.DeepClone(), Cadena(cuerpo?["visualizacionDelNivel"]),
        fecha != "" ? fecha : DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Cadena(cuerpo?["numeroDeTablaHaConstruir"]));
    lock (candado)
    {
        niveles.RemoveAll(n => n.Correo.Equals(correo, StringComparison.OrdinalIgnoreCase) && n.Nombre == nombre);
        niveles.Add(nuevo);
    }
    return Texto(ctx, "Nivel guardado");
});

// get-niveles-propios.php (listarNivelesPropios.cs): correoUsuario -> the user's active levels.
app.MapPost("/scripts/sam/get-niveles-propios.php", async (HttpContext ctx) =>
{
    string correo = Campo(await Campos(ctx.Request), "correoUsuario").Trim();
    return Lista(ctx, n => n.Correo.Equals(correo, StringComparison.OrdinalIgnoreCase));
});

// get-niveles-compartidos.php (listarNivelesCompartidos.cs): every active level that is not "privado".
app.MapPost("/scripts/sam/get-niveles-compartidos.php", (HttpContext ctx) => Lista(ctx, n => n.Visualizacion != "privado"));

// inactivar-nivel.php (menuNiveles.cs): nombreNivel, fechaHoraFormateada. No user is posted,
// so every active level of that name leaves the lists (only the user's, if a correo is posted).
app.MapPost("/scripts/sam/inactivar-nivel.php", async (HttpContext ctx) =>
{
    var c = await Campos(ctx.Request);
    string nombre = Campo(c, "nombreNivel"), correo = (c.GetValueOrDefault("correoUsuario") ?? Campo(c, "correo")).Trim();
    int cuantos = 0;
    lock (candado)
        foreach (var n in niveles.Where(n => n.Activo && n.Nombre == nombre
                 && (correo == "" || n.Correo.Equals(correo, StringComparison.OrdinalIgnoreCase))))
        {
            n.Activo = false;
            n.FechaInactivacion = Campo(c, "fechaHoraFormateada");
            cuantos++;
        }
    return Texto(ctx, cuantos > 0 ? "Nivel inactivado" : "NoExiste");
});

// set-estadisticas-nivel.php (both paths): stores the posted row. A GET lists the rows (JSON).
foreach (var ruta in new[] { "/scripts/set-estadisticas-nivel.php", "/scripts/sam/set-estadisticas-nivel.php" })
{
    app.MapPost(ruta, async (HttpContext ctx) =>
    {
        var fila = await Campos(ctx.Request);
        fila["ruta"] = ctx.Request.Path.Value ?? "";
        lock (candado) estadisticas.Add(fila);
        return Texto(ctx, "Estadisticas guardadas");
    });
    app.MapGet(ruta, (HttpContext ctx) =>
    {
        lock (candado) return Texto(ctx, JsonSerializer.Serialize(estadisticas), "application/json");
    });
}

// getDatosUsuario.php (script_controlador_play.cs splits on '-' then ':'): the posted fields back.
app.MapPost("/scripts/mbr/getDatosUsuario.php", async (HttpContext ctx) =>
{
    var c = await Campos(ctx.Request);
    return Texto(ctx, string.Join("-", c.Select(p => p.Key + ":" + p.Value)));
});

app.MapFallback("{*ruta}", (HttpContext ctx) =>
{
    ctx.Response.StatusCode = 404;
    return Texto(ctx, "NoEncontrado");
});

app.Start();
Console.WriteLine($"Servidor de prueba escuchando en http://127.0.0.1:{puerto}");
app.WaitForShutdown();
return 0;

// The level list, in the shape listarNivelesPropios/listarNivelesCompartidos parse ("json" is the level object).
IResult Lista(HttpContext ctx, Func<Nivel, bool> filtro)
{
    var lista = new JsonArray();
    lock (candado)
        foreach (var n in niveles.Where(n => n.Activo).Where(filtro).OrderBy(n => n.Nombre, StringComparer.Ordinal))
            lista.Add(new JsonObject
            {
                ["nombre"] = n.Nombre,
                ["json"] = n.Json.DeepClone(),
                ["fecha_actualizacion"] = n.Fecha,
            });
    return Texto(ctx, new JsonObject { ["niveles"] = lista }.ToJsonString(), "application/json");
}

static IResult Texto(HttpContext ctx, string texto, string tipo = "text/plain")
{
    Console.WriteLine($"{ctx.Request.Method} {ctx.Request.Path} -> {(texto.Length > 160 ? texto[..160] + "..." : texto)}");
    return Results.Text(texto, tipo, Encoding.UTF8);
}

// The posted fields: a form (WWWForm), a JSON object, or an url-encoded body without its header.
static async Task<Dictionary<string, string>> Campos(HttpRequest req)
{
    var campos = new Dictionary<string, string>();
    if (req.HasFormContentType)
    {
        foreach (var (clave, valor) in await req.ReadFormAsync()) campos[clave] = valor.ToString();
        return campos;
    }
    string texto = await LeerTexto(req);
    if (LeerJson(texto) is JsonObject obj)
        foreach (var (clave, valor) in obj) campos[clave] = Cadena(valor);
    else if (texto.Trim() != "")
        foreach (var (clave, valor) in QueryHelpers.ParseQuery(texto)) campos[clave] = valor.ToString();
    return campos;
}

static string Campo(Dictionary<string, string> campos, string clave) => campos.GetValueOrDefault(clave) ?? "";

static async Task<string> LeerTexto(HttpRequest req)
{
    using var lector = new StreamReader(req.Body, Encoding.UTF8);
    return await lector.ReadToEndAsync();
}

static JsonNode? LeerJson(string texto)
{
    try { return JsonNode.Parse(texto); }
    catch (JsonException) { return null; }
}

static string Cadena(JsonNode? nodo) =>
    nodo == null ? "" : nodo is JsonValue v && v.TryGetValue(out string? s) ? s : nodo.ToJsonString();

class Nivel(string correo, string nombre, JsonNode json, string visualizacion, string fecha, string tabla)
{
    public string Correo { get; } = correo;
    public string Nombre { get; } = nombre;
    public JsonNode Json { get; } = json;
    public string Visualizacion { get; } = visualizacion;
    public string Fecha { get; } = fecha;
    public string Tabla { get; } = tabla;
    public bool Activo { get; set; } = true;
    public string FechaInactivacion { get; set; } = "";
}
