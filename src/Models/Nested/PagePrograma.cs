/*
 * Schedule payload: days, the day id marked active, and programs keyed by DiaId.
 */
using EvlaTo.Models.View;

namespace EvlaTo.Models.Nested
{
    internal class PagePrograma
    {
        public List<DiaVw> ListaDias { get; set; }
        public byte DiaHoyId { get; set; }
        public List<ProgramaVw> ListaProgramas { get; set; }
    }
}
