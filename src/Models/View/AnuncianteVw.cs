/*
 * Advertiser record deserialized from ListaAnuncios; System.Text.Json reads the Imagen byte array
 * from a base64 string.
 */
namespace EvlaTo.Models.View
{
    internal class AnuncianteVw
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string SitioWeb { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public byte[] Imagen { get; set; }
    }
}
