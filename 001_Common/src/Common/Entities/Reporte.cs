/*
 * Bundles report parameters as public fields rather than properties, so reflection or binding over
 * properties alone does not see them.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class Reporte
    {
        public TipoReporte tipoReporte;
        public DateTime fechaInicio;
        public DateTime fechaFin;
        public Usuario usuario;
        public Ubicacion ubicacion;
        public Linea linea;   //Sirve para reportar por linea.
        public Sucursal sucursal;
        public bool muestraExistencia;
        public bool mostrarProductosReferenciados;
    }
}
