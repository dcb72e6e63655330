/*
 * Schedule program; DiaId places it under a day tab, and HoraInicio and HoraFin set its shown time
 * range and its live check.
 */
namespace EvlaTo.Models.View
{
    internal class ProgramaVw
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public byte[] Imagen { get; set; }
        public byte DiaId { get; set; }
        public string Dia { get; set; }
        public List<string> ListaDias { get; set; }
        public DateTime HoraInicio { get; set; }
        public DateTime HoraFin { get; set; }
        public string Locutor { get; set; }
    }
}
