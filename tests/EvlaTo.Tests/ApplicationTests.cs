/*
 * Tests Data.Application against a ServidorPrueba stub. Two cases check that advertisers and
 * events come back with their JSON fields, dates and decoded image bytes. A third checks that
 * every list call throws HttpRequestException when the server has no answer for it.
 */
using EvlaTo.Data;

namespace EvlaTo.Tests
{
    public class ApplicationTests
    {
        /// <summary>
        /// Base64 text, so the tests can compare it with the decoded bytes that the Imagen fields
        /// hold.
        /// </summary>
        private const string Imagen = "R0lGODlhAQABAPAAAP///wAAACH5BAAAAAAALAAAAAABAAEAAAICRAEAOw==";

        [Fact]
        public async Task ListaAnuncios_DevuelveLosAnunciantesDelServidor()
        {
            // The stub lives until the end of the method, so the Application made after it reads
            // from it.
            using var Servidor = new ServidorPrueba(new Dictionary<string, string>
            {
                ["ListaAnuncios"] = "[{\"Id\":7,\"Nombre\":\"La Espiga\",\"SitioWeb\":\"https://espiga.example\"," +
                    "\"FechaInicio\":\"2026-12-01T00:00:00\",\"FechaFin\":\"2026-12-31T23:59:00\",\"Imagen\":\"" + Imagen + "\"}]"
            });

            var Anunciante = Assert.Single(await new Application().ListaAnuncios());

            Assert.Equal("La Espiga", Anunciante.Nombre);
            // The dates carry no offset in the JSON and come back as these plain DateTime values.
            Assert.Equal(new DateTime(2026, 12, 1), Anunciante.FechaInicio);
            Assert.Equal(new DateTime(2026, 12, 31, 23, 59, 0), Anunciante.FechaFin);
            Assert.Equal(Convert.FromBase64String(Imagen), Anunciante.Imagen);
        }

        [Fact]
        public async Task ListaEventos_DevuelveLosEventosDelServidor()
        {
            using var Servidor = new ServidorPrueba(new Dictionary<string, string>
            {
                ["ListaEventos"] = "[{\"Id\":1,\"Nombre\":\"Festival\",\"Enlace\":\"https://e.example/1\",\"Imagen\":\"" + Imagen + "\",\"Fecha\":\"2026-12-20T17:00:00\"}," +
                    "{\"Id\":2,\"Nombre\":\"Año Nuevo\",\"Enlace\":\"https://e.example/2\",\"Imagen\":null,\"Fecha\":\"2026-12-31T21:00:00\"}]"
            });

            var Eventos = await new Application().ListaEventos();

            // The order follows the JSON array, and the second event's null Imagen is read without
            // error.
            Assert.Equal(new[] { "Festival", "Año Nuevo" }, Eventos.Select(e => e.Nombre));
            Assert.Equal(new DateTime(2026, 12, 20, 17, 0, 0), Eventos[0].Fecha);
            Assert.Equal(Convert.FromBase64String(Imagen), Eventos[0].Imagen);
            Assert.Equal("https://e.example/2", Eventos[1].Enlace);
        }

        [Fact]
        public async Task CadaLista_LanzaExcepcionSiElServidorFalla()
        {
            // An empty dictionary makes the stub answer 500 for every list name.
            using var Servidor = new ServidorPrueba(new Dictionary<string, string>());
            var Servicio = new Application();

            // Each call is awaited in turn, and all of them share one Application and one stub.
            await Assert.ThrowsAsync<HttpRequestException>(() => Servicio.ListaNoticias());
            await Assert.ThrowsAsync<HttpRequestException>(() => Servicio.ListaProgramas());
            await Assert.ThrowsAsync<HttpRequestException>(() => Servicio.ListaTalento());
            await Assert.ThrowsAsync<HttpRequestException>(() => Servicio.ListaAnuncios());
            await Assert.ThrowsAsync<HttpRequestException>(() => Servicio.ListaEventos());
        }
    }
}
