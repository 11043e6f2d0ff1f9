/*
 * Holds one period record: a semana label, start and end dates, a Sucursal and its text, a status,
 * and creation and modification stamps. Movements come in two forms, the movimientos list and the
 * tablaMovimientos DataTable, next to the empleados list of CatalogoEmpleado. All three are null
 * until assigned, and nothing here keeps them matched.
 */
namespace Common.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common.Catalogs;
    using ValueObjects;

    public class Nomina
    {
        public readonly string CODIGO_MODELO = "87";
        public long idNomina { get; set; }
        public string semana { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public Sucursal sucursal { get; set; }
        public string sucursalStr { get; set; }
        public List<MovimientoNomina> movimientos { get; set; }
        public EstatusNomina estatus { get; set; }
        public List<CatalogoEmpleado> empleados { get; set; }
        public DateTime fechaBase { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public DataTable tablaMovimientos { get; set; }
        public int identificador { get; set; }
    }
}
