/*
 * Renders the app's pages in memory through WebApplicationFactory, with a ServidorPrueba stub
 * answering the one list each page reads, and checks the HTML. The tests cover the root redirect,
 * the menu and static files, and each list's empty notice. They also check news links and times,
 * the program tabs with today's tab open and its live show marked, ordering and default images,
 * and one accordion item per talent entry.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;

namespace EvlaTo.Tests
{
    /// <summary>
    /// The factory is built once and shared by all tests in this class.
    /// </summary>
    public class PaginasTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private const string Imagen = "R0lGODlhAQABAPAAAP///wAAACH5BAAAAAAALAAAAAABAAEAAAICRAEAOw==";
        private readonly WebApplicationFactory<Program> Fabrica;

        public PaginasTests(WebApplicationFactory<Program> fabrica)
        {
            Fabrica = fabrica;
        }

        /// <summary>
        /// Starts a stub that answers only the given list and fetches the page while the stub
        /// lives. The stub is disposed once the HTML is back, and any other list the page asked for
        /// would get 500.
        /// </summary>
        private async Task<string> Pagina(string ruta, string nombre, string json)
        {
            using var Servidor = new ServidorPrueba(new Dictionary<string, string> { [nombre] = json });
            return await Fabrica.CreateClient().GetStringAsync(ruta);
        }

        [Fact]
        public async Task Inicio_LlevaAProgramasYSirveElMenuYBootstrap()
        {
            // Redirects are not followed, so the redirect response and its Location header can be
            // read.
            var Cliente = Fabrica.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

            var Respuesta = await Cliente.GetAsync("/");
            Assert.Equal("/Programas", Respuesta.Headers.Location.OriginalString);

            var Html = await Pagina("/Noticias", "ListaNoticias", "[]");
            Assert.Contains("href=\"Programas\"", Html);
            Assert.Contains("href=\"Noticias\"", Html);
            Assert.Contains("href=\"Talento\"", Html);
            // Bootstrap comes from node_modules through the /lib mapping, and the loader image
            // comes from the default static folder.
            Assert.Equal(HttpStatusCode.OK, (await Cliente.GetAsync("/lib/bootstrap/dist/js/bootstrap.bundle.min.js")).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await Cliente.GetAsync("/images/loader.gif")).StatusCode);
        }

        [Fact]
        public async Task Noticias_MuestraCadaTitularConSuEnlaceYHora()
        {
            var Html = await Pagina("/Noticias", "ListaNoticias",
                "[{\"Id\":1,\"Titulo\":\"Llega la lluvia\",\"Enlace\":\"https://n.example/1\",\"Hora\":\"2026-12-13T08:30:00\"}," +
                "{\"Id\":2,\"Titulo\":\"Concierto en la plaza\",\"Enlace\":\"https://n.example/2\",\"Hora\":\"2026-12-12T18:00:00\"}]");

            Assert.Contains("<a href=\"https://n.example/1\" target=\"_blank\"><h4 class=\"text-primary\">Llega la lluvia</h4></a>", Html);
            Assert.Contains("<a href=\"https://n.example/2\" target=\"_blank\"><h4 class=\"text-primary\">Concierto en la plaza</h4></a>", Html);
            // The time uses the general "g" format of the current culture and is HTML-encoded,
            // since the rendered page encodes its text.
            Assert.Contains(WebUtility.HtmlEncode(new DateTime(2026, 12, 13, 8, 30, 0).ToString("g")), Html);
            Assert.DoesNotContain("no se han publicado noticias", Html);
        }

        [Theory]
        [InlineData("/Noticias", "ListaNoticias", "[]", "no se han publicado noticias")]
        [InlineData("/Programas", "ListaProgramas", "{\"ListaDias\":[],\"DiaHoyId\":1,\"ListaProgramas\":[]}", "no hay nuevos programas")]
        [InlineData("/Talento", "ListaTalento", "[]", "no se han registrado locutores")]
        public async Task ListaVacia_MuestraSuAviso(string ruta, string nombre, string json, string aviso)
        {
            var Html = await Pagina(ruta, nombre, json);

            Assert.Contains(aviso, Html);
            // The prefix match catches any class starting with card, so it proves that no item of
            // the list is rendered.
            Assert.DoesNotContain("class=\"card", Html);
            Assert.DoesNotContain("accordion-item", Html);
        }

        /// <summary>
        /// Builds one show's JSON. All the times share a fixed date, and a null imagen writes a
        /// JSON null instead of a quoted string.
        /// </summary>
        private static string Programa(int id, string nombre, int dia, string inicio, string fin, string imagen = null)
        {
            return $"{{\"Id\":{id},\"Nombre\":\"{nombre}\",\"DiaId\":{dia},\"Locutor\":\"Locutor {id}\"," +
                $"\"HoraInicio\":\"2026-01-01T{inicio}:00\",\"HoraFin\":\"2026-01-01T{fin}:00\",\"Imagen\":{(imagen == null ? "null" : $"\"{imagen}\"")}}}";
        }

        [Fact]
        public async Task Programas_AbreElDiaDeHoyYMarcaElProgramaEnVivo()
        {
            var Html = await Pagina("/Programas", "ListaProgramas",
                "{\"ListaDias\":[{\"Id\":1,\"Nombre\":\"Lunes\",\"Clave\":\"LUN\"},{\"Id\":2,\"Nombre\":\"Martes\",\"Clave\":\"MAR\"}],\"DiaHoyId\":2,\"ListaProgramas\":[" +
                Programa(1, "Todo el lunes", 1, "00:00", "23:59") + "," + Programa(2, "Todo el martes", 2, "00:00", "23:59") + "]}");

            // DiaHoyId 2 makes the Tuesday tab active and shows its key; inactive tabs keep a
            // trailing space in the class.
            Assert.Contains("class=\"nav-link active\" id=\"tab2\"", Html);
            Assert.Contains("aria-selected=\"true\">MAR</button>", Html);
            Assert.Contains("class=\"nav-link \" id=\"tab1\"", Html);
            Assert.Contains("class=\"tab-pane fade show active\" id=\"panel2\"", Html);
            Assert.Contains("class=\"tab-pane fade \" id=\"panel1\"", Html);

            // Only today's show is on air, though Monday's has the same hours.
            var Panel1 = Html.IndexOf("id=\"panel1\"");
            // Panel1 and Panel2 positions split the HTML, so each show can be placed within its
            // day's panel.
            var Panel2 = Html.IndexOf("id=\"panel2\"");
            // One dark card and one playing gif mean only one show is marked live, and that show
            // lies after panel2 starts.
            Assert.Single(Regex.Matches(Html, "text-white bg-dark"));
            Assert.Single(Regex.Matches(Html, "images/PlayMusic.gif"));
            Assert.True(Html.IndexOf("text-white bg-dark") > Panel2);
            Assert.True(Html.IndexOf("Todo el lunes") > Panel1 && Html.IndexOf("Todo el lunes") < Panel2);
        }

        [Fact]
        public async Task Programas_OrdenaPorHoraDeInicioYUsaLaImagenPorDefecto()
        {
            var Html = await Pagina("/Programas", "ListaProgramas",
                "{\"ListaDias\":[{\"Id\":1,\"Nombre\":\"Lunes\",\"Clave\":\"LUN\"},{\"Id\":2,\"Nombre\":\"Martes\",\"Clave\":\"MAR\"}],\"DiaHoyId\":2,\"ListaProgramas\":[" +
                Programa(1, "Noche", 1, "20:00", "22:00", Imagen) + "," + Programa(2, "Madrugada", 1, "01:00", "05:00") + "," +
                Programa(3, "Mediodia", 1, "12:00", "13:00") + "]}");

            // The JSON lists Noche, Madrugada, Mediodia, and the page must show them by start
            // time: 01:00, 12:00, 20:00.
            Assert.True(Html.IndexOf("Madrugada") < Html.IndexOf("Mediodia"));
            Assert.True(Html.IndexOf("Mediodia") < Html.IndexOf("Noche"));
            // The show with an image gets it as a JPEG data URI, and the two without an image fall
            // back to images/programa.jpg.
            Assert.Contains("<img src=\"data:image/jpeg;base64," + Imagen + "\" class=\"rounded\"", Html);
            Assert.Equal(2, Regex.Matches(Html, "images/programa.jpg").Count);
        }

        [Fact]
        public async Task Talento_MuestraUnElementoPorLocutorConSuFotografia()
        {
            var Html = await Pagina("/Talento", "ListaTalento",
                "[{\"Id\":1,\"Nombre\":\"Ana Ruiz\",\"Descripcion\":\"Madrugadas\",\"Fotografia\":\"" + Imagen + "\"}," +
                "{\"Id\":2,\"Nombre\":\"Luis Mora\",\"Descripcion\":\"Mañanas\",\"Fotografia\":null}]");

            Assert.Equal(2, Regex.Matches(Html, "class=\"accordion-item\"").Count);
            // Each item's collapse target is built from the entry's Id.
            Assert.Contains("data-bs-target=\"#Collapse1\" aria-controls=\"Collapse1\">Ana Ruiz</button>", Html);
            Assert.Contains("data-bs-target=\"#Collapse2\" aria-controls=\"Collapse2\">Luis Mora</button>", Html);
            // Talent photos use the image/jpg type, and a null photo falls back to
            // images/talento.jpg.
            Assert.Contains("<img src=\"data:image/jpg;base64," + Imagen + "\"", Html);
            Assert.Contains("<img src=\"images/talento.jpg\"", Html);
            Assert.Contains("<p>Madrugadas</p>", Html);
        }
    }
}
