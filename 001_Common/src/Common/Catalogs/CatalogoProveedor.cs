/*
 * Links a supplier to a product through idProveedorProducto and carries the supplier's contact
 * details, condition, area, contact mode, person id, a principal-supplier flag and creation date.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoProveedor
    {
        public long idProveedorProducto { get; set; }

        public long idProveedor { get; set; }

        public String proveedor { get; set; }

        public String telefono { get; set; }

        public String contacto { get; set; }

        public String condicion { get; set; }

        public String correo { get; set; }

        public String areaProveedor { get; set; }

        public String modoContacto { get; set; }

        public long idPersona { get; set; }

        public bool esPrincipal { get; set; }

        public DateTime fechaCreacion { get; set; }
    }
}
