/*
 * Fetches the schedule with a GET to Servidor plus "ListaProgramas" and deserializes the JSON body
 * into one PagePrograma holding days, the active day id and programs; non-success statuses throw.
 */
using EvlaTo.Models.Nested;
using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        public async Task<PagePrograma> ListaProgramas()
        {
            string requestUri = Servidor + "ListaProgramas";

            using HttpClient client = new HttpClient();

            using var response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();
            var pageContents = response.Content.ReadAsStringAsync().Result;
            return JsonSerializer.Deserialize<PagePrograma>(pageContents);
        }
    }
}
