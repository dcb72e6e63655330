using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        /// <summary>
        /// Throws on any status code that is not a success code.
        /// </summary>
        public async Task<List<TalentoVw>> ListaTalento()
        {
            string requestUri = Servidor + "ListaTalento";

            using HttpClient client = new HttpClient();

            using var response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();
            var pageContents = response.Content.ReadAsStringAsync().Result;

            // JSON names must match TalentoVw property names exactly; Fotografia is expected as a
            // base64 string.
            return JsonSerializer.Deserialize<List<TalentoVw>>(pageContents);
        }
    }
}
