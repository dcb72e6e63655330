/*
 * Event record from ListaEventos; the Imagen byte array arrives as base64 in the JSON.
 */
namespace EvlaTo.Models.View
{
    internal class EventoVw
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Enlace { get; set; }
        public byte[] Imagen { get; set; }
        public DateTime Fecha { get; set; }
    }
}
