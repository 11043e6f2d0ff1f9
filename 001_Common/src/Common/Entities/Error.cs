/*
 * Logged error message with its id, the creating user and the creation time.
 */
using System;

namespace Common.Entities
{
    public class Error
    {
        public long idError { get; set; }
        public string mensaje { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
