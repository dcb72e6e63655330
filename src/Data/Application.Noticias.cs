using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        /// <summary>
        /// Any status code other than a success code throws HttpRequestException; a JSON body of
        /// null yields null.
        /// </summary>
        public async Task<List<NoticiaVw>> ListaNoticias()
        {
            string requestUri = Servidor + "ListaNoticias";

            using HttpClient client = new HttpClient();

            using var response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();
            var pageContents = response.Content.ReadAsStringAsync().Result;
            // Matching is case-sensitive by default, so JSON property names must match the
            // property names exactly.
            return JsonSerializer.Deserialize<List<NoticiaVw>>(pageContents);

        }
    }
}
