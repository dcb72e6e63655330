/*
 * News item drawn by the Noticias page as a linked Titulo with a formatted Hora.
 */
namespace EvlaTo.Models.View
{
    internal class NoticiaVw
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string Enlace { get; set; }
        public DateTime Hora { get; set; }
    }
}
