/*
 * Holds the contact form fields, each marked required, with data-annotation rules for validation:
 * Correo must look like an email address and Telefono like a phone number, each with a Spanish
 * error message.
 */
using System.ComponentModel.DataAnnotations;

namespace EvlaTo.Models.Class
{
    internal class Contacto
    {
        [Required(ErrorMessage = "**Por favor ingresa tu nombre.")]
        public string Nombre { get; set; }

        [Required(ErrorMessage = "**Por favor ingresa tu correo electrónico.")]
        [EmailAddress(ErrorMessage = "**Correo electrónico no válido.")]
        public string Correo { get; set;}

        [Required(ErrorMessage = "**Por favor ingresa tu número de teléfono.")]
        [Phone(ErrorMessage = "**Número de teléfono no válido.")]
        public string Telefono { get; set; }

        [Required(ErrorMessage = "**Por favor escribe tu mensaje.")]
        public string Mensaje { get; set; }
    }
}
