/*
 * Checks the validation attributes on Contacto through Validator, comparing the error messages in
 * order. A complete contact gives no errors, each empty field gives one, and a badly formed email
 * and phone give one format error each.
 */
using System.ComponentModel.DataAnnotations;
using EvlaTo.Models.Class;

namespace EvlaTo.Tests
{
    public class ContactoTests
    {
        private static List<string> Errores(Contacto contacto)
        {
            var Resultados = new List<ValidationResult>();
            // Passing true checks every attribute; with false only Required ones run, and the
            // format errors would not appear.
            Validator.TryValidateObject(contacto, new ValidationContext(contacto), Resultados, true);
            return Resultados.Select(r => r.ErrorMessage).ToList();
        }

        [Fact]
        public void Contacto_CompletoEsValido()
        {
            Assert.Empty(Errores(new Contacto { Nombre = "Ana", Correo = "ana@correo.example", Telefono = "+52 555 123 4567", Mensaje = "Hola" }));
        }

        [Fact]
        public void Contacto_SinDatosPideCadaCampo()
        {
            // A whitespace-only Nombre fails Required just as the null fields do.
            var Lista = Errores(new Contacto { Nombre = " " });

            Assert.Equal(new[]
            {
                "**Por favor ingresa tu nombre.",
                "**Por favor ingresa tu correo electrónico.",
                "**Por favor ingresa tu número de teléfono.",
                "**Por favor escribe tu mensaje."
            }, Lista);
        }

        [Fact]
        public void Contacto_CorreoYTelefonoMalFormados()
        {
            var Lista = Errores(new Contacto { Nombre = "Ana", Correo = "ana.correo", Telefono = "llamame", Mensaje = "Hola" });

            Assert.Equal(new[] { "**Correo electrónico no válido.", "**Número de teléfono no válido." }, Lista);
        }
    }
}
