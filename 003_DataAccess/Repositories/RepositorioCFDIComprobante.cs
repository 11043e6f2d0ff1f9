/*
 * Persists invoicing records with Dapper on MySQL. These cover invoice codes, the Contpaqi
 * configuration per type, machine and branch, the Contpaqi document registered for each element
 * section, and invoice sections with their products. Each method opens its own connection from
 * Conexion for the given TipoConexion and disposes it before returning, and only
 * registrarDocumentoContpaqi and guardarSeccionFactura use a transaction. The SQL text comes from
 * the ConsultaComprobantes, ConsultaFacturas and ConsultaFacturaPortal builders, and entity
 * objects are passed as parameters, so their property names must match the query parameters.
 */
using Common.Contpaqi;
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioCFDIComprobante : IRepositorioCFDIComprobante
    {
        private readonly ConsultaComprobantes consultaComprobantes = new ConsultaComprobantes();
        private readonly ConsultaFacturas consultaFacturas = new ConsultaFacturas();
        private readonly ConsultaFacturaPortal consultaFacturaPortal = new ConsultaFacturaPortal();

        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The explicit Open keeps one session alive, because ultimoId reads
                // LAST_INSERT_ID, which belongs to the session that did the insert.
                conexion.Open();
                if (conexion.Execute(consultaComprobantes.guardarCodigoFactura().ToString(), codigoFactura) > 0)
                {
                    // When no row is inserted, idCodigoFactura keeps whatever value the caller
                    // passed in.
                    codigoFactura.idCodigoFactura = conexion.ultimoId<long>();
                }
                return codigoFactura;
            }
        }

        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // buscarCodigoFactura(false) selects by element, id and branch, while the overload
                // below passes true to select by the code itself; both give null when nothing
                // matches.
                return conexion.QueryFirstOrDefault<CodigoFactura>(consultaComprobantes.buscarCodigoFactura(false).ToString(), new { elemento, idElemento, idSucursal });
            }
        }

        public CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<CodigoFactura>(consultaComprobantes.buscarCodigoFactura(true).ToString(), new { codigoFacturacion });
            }
        }

        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, string maquina, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The result is null when no configuration exists for that type, machine and
                // branch.
                return conexion.QueryFirstOrDefault<ConfiguracionContpaqi>(consultaFacturas.obtenerConfiguracionContpaqi().ToString(), new { tipo, maquina, idSucursal });
            }
        }

        /// <summary>
        /// El documento de Contpaqi ya registrado para el elemento (su serie, folio, id y estado) o, si no lo hay, uno nuevo
        /// con el siguiente folio de la serie; null cuando la serie no tiene folio para la sucursal, empresa y concepto.
        /// </summary>
        public Documento registrarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // The lookup keys only on element, id and section number. A match returns at once,
                // without a transaction, so a repeated call for the same section reuses its serie
                // and folio instead of taking a new one.
                Documento registrado = conexion.QueryFirstOrDefault<Documento>(consultaComprobantes.obtenerDocumentoContpaqi().ToString(),
                    new { documento.elemento, documento.idElemento, documento.numeroSeccion });
                if (registrado != null)
                {
                    // This copies the stored identity and state onto the caller's object, keeps
                    // the caller's other fields and ignores the serie the caller asked for.
                    documento.idDocumentoContpaqi = registrado.idDocumentoContpaqi;
                    documento.serie = registrado.serie;
                    documento.folio = registrado.folio;
                    documento.idDocumento = registrado.idDocumento;
                    documento.timbrado = registrado.timbrado;
                    documento.documentosGenerados = registrado.documentosGenerados;
                    return documento;
                }
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // The next folio depends on branch, serie, Contpaqi company and concept.
                    // Reading it and inserting the document in one transaction makes both commit
                    // or roll back together.
                    int? folio = conexion.QueryFirstOrDefault<int?>(consultaFacturaPortal.selectFolioContpaqi().ToString(),
                        new { documento.idSucursal, documento.serie, documento.idEmpresaContpaq, documento.codigoConcepto }, transaccion);
                    if (folio == null)
                    {
                        // Nothing has been written yet, so the rollback only ends the transaction,
                        // and callers must handle the null.
                        transaccion.Rollback();
                        return null;
                    }
                    documento.folio = folio.Value;
                    // Dapper takes the document's own properties as parameters. idDatosFiscales is
                    // added by hand because it lives in the nested datosFiscales, which must not
                    // be null.
                    DynamicParameters parametros = new DynamicParameters(documento);
                    parametros.Add("idDatosFiscales", documento.datosFiscales.idDatosFiscales);
                    conexion.Execute(consultaComprobantes.insertarDocumentoContpaqi().ToString(), parametros, transaccion);
                    // This is read on the same connection and inside the transaction, before the
                    // commit, to get the id of the row just inserted.
                    documento.idDocumentoContpaqi = conexion.ultimoId<long>(transaccion);
                    transaccion.Commit();
                    return documento;
                }
            }
        }

        public int actualizarIdDocumento(Documento documento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // This returns the row count that Execute reports, the same as the other
                // single-statement updates below.
                return conexion.Execute(consultaComprobantes.actualizarIdDocumento().ToString(), documento);
            }
        }

        /// <summary>
        /// Guarda los datos del documento (y, timbrado, quién y cuándo; con sus formatos generados, eso también).
        /// </summary>
        public int actualizarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            DynamicParameters parametros = new DynamicParameters(documento);
            // This follows the same pattern as the insert, so datosFiscales must not be null here
            // either.
            parametros.Add("idDatosFiscales", documento.datosFiscales.idDatosFiscales);
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The query builder receives the document itself, so the statement text can vary
                // with the document's state.
                return conexion.Execute(consultaComprobantes.actualizarDocumentoContpaqi(documento).ToString(), parametros);
            }
        }

        public int actualizarGeneracionDocumentosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaComprobantes.actualizarGeneracionDocumentosContpaqi().ToString(), documento);
            }
        }

        public int actualizarDatosGenericosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaComprobantes.actualizarDatosGenericosContpaqi().ToString(), documento);
            }
        }

        public int actualizarMensajeDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaComprobantes.actualizarMensajeDocumentoContpaqi().ToString(), documento);
            }
        }

        /// <summary>
        /// Da de alta la sección (o actualiza la que ya tiene id) y le deja sus productos.
        /// </summary>
        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // An idSeccionFactura of 0 marks a new section, and any other value is updated
                    // in place.
                    bool nueva = seccionFactura.idSeccionFactura == 0;
                    if (nueva)
                    {
                        conexion.Execute(consultaComprobantes.guardarSeccionFactura().ToString(), seccionFactura, transaccion);
                        seccionFactura.idSeccionFactura = conexion.ultimoId<long>(transaccion);
                    }
                    else if (conexion.Execute(consultaComprobantes.actualizarSeccionFactura().ToString(), seccionFactura, transaccion) == 0)
                    {
                        // An update that reports 0 rows undoes the transaction and returns null,
                        // so none of the section's products are saved either.
                        transaccion.Rollback();
                        return null;
                    }
                    // Without products, only the section row is inserted or updated.
                    if (seccionFactura.productos != null && seccionFactura.productos.Count > 0)
                    {
                        // Products take the section's id before their insert, which matters for a
                        // new section whose id was only just read.
                        seccionFactura.productos.ForEach(producto => producto.idSeccionFactura = seccionFactura.idSeccionFactura);
                        // The statement is built from the product list, with !nueva telling the
                        // builder the section already existed, while the section object supplies
                        // the parameters.
                        conexion.Execute(consultaComprobantes.guardarProductosSeccionFactura(seccionFactura.productos, !nueva).ToString(), seccionFactura, transaccion);
                    }
                    transaccion.Commit();
                    return seccionFactura;
                }
            }
        }
    }
}
