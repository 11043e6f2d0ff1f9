using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Catalogo Empleado
    /// </summary>
    public class CatalogoEmpleado
    {
        /// <summary>
        /// Indica el identificador del empleado
        /// </summary>
        public long idEmpleado { get; set; }
        /// <summary>
        /// Obtiene o establece el código del empleado
        /// </summary>
        public String codigo { get; set; }
        /// <summary>
        /// Obtiene o establece el empleado
        /// </summary>
        public String empleado { get; set; }
        /// <summary>
        /// Obtiene o establece el telefono del empleado
        /// </summary>
        public String telefono { get; set; }
        /// <summary>
        /// Obtiene o establece el celular del empleado
        /// </summary>
        public String celular { get; set;} 
        /// <summary>
        /// Obtiene o establece la sucursal a la que pertenece el empleado
        /// </summary>
        public String sucursal { get; set; }
        /// <summary>
        /// Identificador de la table persona
        /// </summary>
        public Int64 idPersona { get; set; }
        /// <summary>
        /// Combined code and name text. It is stored on its own and not rebuilt from codigo and
        /// empleado, so it must be refreshed when either of them changes.
        /// </summary>
        public String codigoNombreEmpleado { get; set; }
         /// <summary>
        /// Sueldo del empleado
        /// </summary>
        public double sueldo { get; set; }

        /// <summary>
        /// Ajuste del empleado 
        /// </summary>
        public double ajuste{ get; set; }
        public ValueObjects.EstatusEmpleado estatus { get; set; }
        public String claveNacionalidad { set; get; }
        public String nacionalidad { set; get; }
        public String puesto { set; get; }
        public String filtro { set; get; }
        /// <summary>
        /// montoInfonavit is a Double, procesarInfonavit a bool and infonavit text. They are
        /// independent, so the amount can be nonzero while processing is false.
        /// </summary>
        public Double montoInfonavit { set; get; }
        public bool procesarInfonavit { set; get; }
        public String infonavit { set; get; }
        public Boolean realizaEntregas { set; get; }
    }
}
