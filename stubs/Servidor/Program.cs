// Stand-in for the station's web API, which can't be had here: it answers GET /App/{nombre} for
// the five lists that Data.Application reads, from the JSON files of the data folder (setting
// EVLATO_DATOS, by default the "datos" folder beside this file), which the user edits.
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var Datos = Environment.GetEnvironmentVariable("EVLATO_DATOS") ?? Path.Combine(app.Environment.ContentRootPath, "datos");
var Listas = new[] { "ListaNoticias", "ListaProgramas", "ListaTalento", "ListaAnuncios", "ListaEventos" };

app.MapGet("/App/{nombre}", (string nombre) =>
{
    if (!Listas.Contains(nombre))
    {
        return Results.NotFound();
    }

    var Contenido = File.ReadAllText(Path.Combine(Datos, nombre + ".json"));

    if (nombre == "ListaProgramas")
    {
        // The day's Id follows DiaVw.Id in the data: 1 = lunes ... 7 = domingo.
        var Pagina = JsonNode.Parse(Contenido);
        Pagina["DiaHoyId"] = ((int)DateTime.Now.DayOfWeek + 6) % 7 + 1;
        Contenido = Pagina.ToJsonString();
    }

    return Results.Content(Contenido, "application/json");
});

app.Run();
