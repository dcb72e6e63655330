/*
 * Runs a stub HTTP server on a free loopback port for the length of a test, answering from the
 * dictionary in a background loop until it is disposed. The assembly attribute runs tests one at a
 * time, because EVLATO_SERVIDOR is process-wide and each new server overwrites it.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvlaTo.Tests
{
    /// <summary>
    /// Answers GET {Servidor}{nombre} on 127.0.0.1 with the JSON the test gives, and 500 for any
    /// other name; EVLATO_SERVIDOR points Data.Application at it while it lives.
    /// </summary>
    internal class ServidorPrueba : IDisposable
    {
        private readonly HttpListener Listener = new HttpListener();
        private readonly Dictionary<string, string> Respuestas;

        public ServidorPrueba(Dictionary<string, string> respuestas)
        {
            Respuestas = respuestas;

            // Port 0 lets the system pick a free port, and the TcpListener is stopped so
            // HttpListener can bind that port.
            var Puerto = new TcpListener(IPAddress.Loopback, 0);
            Puerto.Start();
            var Direccion = $"http://127.0.0.1:{((IPEndPoint)Puerto.LocalEndpoint).Port}/App/";
            Puerto.Stop();

            Listener.Prefixes.Add(Direccion);
            Listener.Start();
            Environment.SetEnvironmentVariable("EVLATO_SERVIDOR", Direccion);
            _ = Atender();
        }

        private async Task Atender()
        {
            while (Listener.IsListening)
            {
                HttpListenerContext Contexto;

                try
                {
                    // Closing the listener in Dispose makes this wait throw, which ends the loop.
                    Contexto = await Listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                // The last URL segment is the list name, such as ListaEventos.
                if (Respuestas.TryGetValue(Contexto.Request.Url.Segments.Last(), out var Json))
                {
                    var Cuerpo = Encoding.UTF8.GetBytes(Json);
                    Contexto.Response.ContentType = "application/json";
                    Contexto.Response.OutputStream.Write(Cuerpo);
                }
                else
                {
                    Contexto.Response.StatusCode = 500;
                }

                Contexto.Response.Close();
            }
        }

        public void Dispose()
        {
            // Clearing the variable leaves no address pointing at the closed listener.
            Environment.SetEnvironmentVariable("EVLATO_SERVIDOR", null);
            Listener.Close();
        }
    }
}
