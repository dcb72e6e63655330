using EvlaTo.Models.Nested;
using EvlaTo.Models.View;
using System.Text.Json;

namespace EvlaTo.Data
{
    internal partial class Application
    {
        /// <summary>
        /// The base address must end with "/" because the endpoint names are appended by plain
        /// concatenation.
        /// </summary>
        private string Servidor = "https://www.emisora.example/App/";
    }
}
