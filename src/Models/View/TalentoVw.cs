/*
 * Presenter record for the Talento page; a null Fotografia falls back to a default image.
 */
namespace EvlaTo.Models.View
{
    internal class TalentoVw
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public byte[] Fotografia { get; set; }
        public int Programas { get; set; }
    }
}
