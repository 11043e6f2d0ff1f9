/*
 * Reads and updates invoice-portal programming rows and their Contpaqi products with Dapper over
 * MySQL. Folio assignment runs one transaction per item, so items are committed or rolled back
 * independently. The returned list is the caller's own list, with assigned items changed in place.
 * The product statement is built from the product list into its text, and the programming row
 * supplies its parameters.
 */
using Common.Contpaqi;
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioPortalFacturas : IRepositorioPortalFacturas
    {
        private readonly ConsultaFacturaPortal consultaFacturaPortal = new ConsultaFacturaPortal();

        public List<PortalFacturas> buscarProgramacion(long idSucursal, EstatusCfdi estatus, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The builder gets null as its first argument while idSucursal is still sent as a
                // parameter; estatus both shapes the query and is sent.
                return conexion.Query<PortalFacturas>(consultaFacturaPortal.buscarProgramacion(null, estatus).ToString(), new { idSucursal, estatus }).ToList();
            }
        }

        /// <summary>
        /// Asigna a cada programación la serie de la configuración y el siguiente folio de Contpaqi, y la deja programada;
        /// la que no tiene folio configurado (serie, empresa y concepto de la sucursal) se queda como estaba.
        /// </summary>
        public List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                foreach (PortalFacturas programacion in listaProgramacion)
                {
                    // The folio read and the update share this transaction. If the update throws,
                    // disposing the uncommitted transaction rolls it back and the exception leaves
                    // the loop, while items committed earlier stay saved.
                    using (MySqlTransaction transaccion = conexion.BeginTransaction())
                    {
                        // Only configuracion values are sent to the folio lookup, never fields of
                        // the current programacion.
                        int? folio = conexion.QueryFirstOrDefault<int?>(consultaFacturaPortal.selectFolioContpaqi().ToString(),
                            new { configuracion.idSucursal, configuracion.serie, configuracion.idEmpresaContpaq, configuracion.codigoConcepto }, transaccion);
                        if (folio == null)
                        {
                            // A missing folio leaves this item with its previous serie, folio and
                            // estatus and moves on to the next one.
                            transaccion.Rollback();
                            continue;
                        }
                        programacion.serie = configuracion.serie;
                        programacion.folio = folio.Value;
                        programacion.estatus = EstatusCfdi.PROGRAMADO;
                        conexion.Execute(consultaFacturaPortal.actualizarProgramacion().ToString(), programacion, transaccion);
                        transaccion.Commit();
                    }
                }
                return listaProgramacion;
            }
        }

        /// <summary>
        /// Deja en la programación los datos del elemento y reemplaza sus productos para Contpaqi.
        /// </summary>
        public PortalFacturas procesarInformacionElemento(PortalFacturas programacion, List<ProductoContpaqi> productosContpaqi, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // A single statement, committed right away; the returned object is the one
                    // passed in, and this method does not change it.
                    conexion.Execute(consultaFacturaPortal.procesarInformacionElemento(productosContpaqi).ToString(), programacion, transaccion);
                    transaccion.Commit();
                }
                return programacion;
            }
        }

        public List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<ProductoContpaqi>(consultaFacturaPortal.productosProgramacion().ToString(), new { programacion.idFacturaPortal }).ToList();
            }
        }

        public bool actualizarComentarios(PortalFacturas programacion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The statement is chosen by estatus; the result is true when at least one row
                // changed.
                return conexion.Execute(consultaFacturaPortal.actualizarComentarios(programacion.estatus).ToString(), programacion) > 0;
            }
        }
    }
}
