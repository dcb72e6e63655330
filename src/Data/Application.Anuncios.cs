/*
 * Fetches the advertiser list with a GET to Servidor plus "ListaAnuncios", throws on a non-success
 * status, and deserializes the JSON body into AnuncianteVw objects.
 */
using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        public async Task<List<AnuncianteVw>> ListaAnuncios()
        {
            string requestUri = Servidor + "ListaAnuncios";

            using HttpClient client = new HttpClient();

            using var response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();
            var pageContents = response.Content.ReadAsStringAsync().Result;
            return JsonSerializer.Deserialize<List<AnuncianteVw>>(pageContents);
        }
    }
}
