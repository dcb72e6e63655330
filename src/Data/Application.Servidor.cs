using EvlaTo.Models.Nested;
using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        /// <summary>
        /// The base address must end with "/" because the endpoint names are appended by plain
        /// concatenation. The environment variable EVLATO_SERVIDOR overrides the default.
        /// </summary>
        private string Servidor = Environment.GetEnvironmentVariable("EVLATO_SERVIDOR") ?? "https://www.emisora.example/App/";
    }
}
