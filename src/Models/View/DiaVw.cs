/*
 * Day entry; Id matches ProgramaVw.DiaId, and Clave labels its tab.
 */
namespace EvlaTo.Models.View
{
    internal class DiaVw
    {
        public byte Id { get; set; }
        public string Nombre { get; set; }
        public string Clave { get; set; }
    }
}
