using Common.Catalogs;
using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    /// Truck record. chofer, sucursal, tipo, combustible and estatus point to other objects and are
    /// null until assigned. refacciones is also null until a list is assigned. Unset dates read as
    /// DateTime.MinValue, because DateTime cannot be null.
    /// </summary>
    public class Camion
    {
        /// <summary>
        /// This is an instance field, not a constant, so every object carries its own copy and it
        /// can only be set at construction. OrdenTaller uses the same value "19".
        /// </summary>
        public readonly string CODIGO_MODELO = "19";
        #region Propiedades

        /// <summary>
        /// Identificador del camión
        /// </summary>
        public long idCamion { get; set; }
        /// <summary>
        /// Código interno del camión
        /// </summary>
        public string codigoInterno { get; set; }
        /// <summary>
        /// Nombre del camión
        /// </summary>
        public string nombre { get; set; }
        /// <summary>
        /// Descripción del camión
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Placas del camión
        /// </summary>
        public string placas { get; set; }
        /// <summary>
        /// Número de serie del camión
        /// </summary>
        public string numeroSerie { get; set; }
        /// <summary>
        /// Capacidad del camión
        /// </summary>
        public string capacidad { get; set; }
        /// <summary>
        /// Tipo del camión
        /// </summary>
        public CatalogoTipoCamion tipo { get; set; }
        /// <summary>
        /// Modelo del camión
        /// </summary>
        public int modelo { get; set; }
        /// <summary>
        /// Adaptación del camión
        /// </summary>
        public string adaptacion { get; set; }
        /// <summary>
        /// Chofer del camión
        /// </summary>
        public Empleado chofer { get; set; }
        /// <summary>
        /// Combustible del camión
        /// </summary>
        public CatalogoCombustibleCamion combustible { get; set; }
        /// <summary>
        /// Sucursal a la que pertenece el camión
        /// </summary>
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Estatus del camión
        /// </summary>
        public CatalogoEstatusCamion estatus { get; set; }
        /// <summary>
        /// Usuario que creó el camión
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha en la que el camión fue creado
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Fecha de la última modificación del camión
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario de la última modificación del camión
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Movimiento de la sucursal
        /// </summary>
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Costo del viaje del camión
        /// </summary>
        public double costoViaje { get; set; }
        /// <summary>
        /// Conjunto Refacciones para camión
        /// </summary>
        public List<CamionRefaccion> refacciones { get; set; }
        #endregion
    }
}
