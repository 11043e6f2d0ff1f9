using Common.Utils;

namespace Common.Entities
{
    /// <summary>
    /// Clase que pertenece a la conexion de SQLite.
    /// Proposito: Almacenar en una tabla la informacion de los datos que irán en los encabezados de los formatos de venta.
    /// </summary>
    public class ImpresionSucursal
    {
        /// <summary>
        /// Propiedad que se utiliza para almacenar el identificador del registro de la tabla de sqlite
        /// </summary>
        public int idConfiguracion { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar el registro de una Sucursal.
        /// </summary>
        public Sucursal sucursal { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar el primer título que se imprimira en los formatos.
        /// </summary>
        public string titulo { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar el segundo título que se imprimira en los formatos.
        /// </summary>
        public string subTitulo { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar la dirección que aparecera en los formatos.
        /// </summary>
        public string direccion { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar el municipio de la sucursal que aparecera en los formatos.
        /// </summary>
        public string municipio { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar el RFC de la sucursal que aparecera en los formatos.
        /// </summary>
        public string rfc { get; set; }

        /// <summary>
        /// Propiedad que se utiliza para almacenar la abreviatura de la sucursal que aparecera en los formatos.
        /// </summary>
        public string abreviatura { get; set; }


        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public ImpresionSucursal()
        {
        }
    }
}
