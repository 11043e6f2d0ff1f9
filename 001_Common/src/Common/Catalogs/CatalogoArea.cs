using System;

namespace Common.Catalogs
{
    /// <summary>
    /// idEmpleado is a String here, while CatalogoEmpleado and CatalogoChofer hold it as long, so
    /// convert it before comparing.
    /// </summary>
    public class CatalogoArea
    {
        public long idArea { get; set; }

        public String descripcion { get; set; }

        public String encargado { get; set; }

        public String idEmpleado { get; set; }

        /// <summary>
        /// Indica si el área aplicará requisición
        /// </summary>
        public bool aplicaRequisicion { set; get; }

        public ValueObjects.EstatusEntidad estatus { get; set; }

        /// <summary>
        /// Bandera para indicar si fue seleccionado
        /// </summary>
        public Boolean seleccionado { get; set; }
    }
}
