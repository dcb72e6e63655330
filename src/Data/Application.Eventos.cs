/*
 * Fetches the event list with a GET to Servidor plus "ListaEventos"; a non-success status throws
 * HttpRequestException, otherwise the JSON body becomes a list of EventoVw objects.
 */
using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        public async Task<List<EventoVw>> ListaEventos()
        {
            string requestUri = Servidor + "ListaEventos";

            using HttpClient client = new HttpClient();

            using var response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();
            var pageContents = response.Content.ReadAsStringAsync().Result;
            return JsonSerializer.Deserialize<List<EventoVw>>(pageContents);
        }
    }
}
