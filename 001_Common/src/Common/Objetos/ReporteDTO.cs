/*
 * Gathers every input and output a report request may use into one mutable object: a date range,
 * the CatalogoElementoReporte and CatalogoReporte selectors, many optional id filters, a long run
 * of boolean switches, and the resulting DataTable in reporte. No property has logic, so which
 * fields a given report reads is decided by the code that consumes the object. Numeric ids default
 * to 0, booleans to false, DateTime values to DateTime.MinValue, and strings, lists, the DataTable
 * and entity references to null, so each report must set what it needs before the object is passed
 * on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Objetos;
using Common.ValueObjects;
using Common.Entities;
using Common.Catalogs;

namespace Common.Objetos {
    public class ReporteDTO {
        public CatalogoElementoReporte elemento {
            get;
            set;
        }

        public DateTime fechaInicio {
            get;
            set;
        }

        public DateTime fechaFin {
            get;
            set;
        }

        /// <summary>
        /// reporte holds the result table; it stays null until something assigns one, so readers
        /// check it before touching rows.
        /// </summary>
        public DataTable reporte {
            get;
            set;
        }

        /// <summary>
        /// Written with its full namespace, so it stays bound to Common.Entities.Sucursal even
        /// though several namespaces are imported at the top.
        /// </summary>
        public Common.Entities.Sucursal sucursal {
            get;
            set;
        }

        public int idCalendarioClasificacion {
            get;
            set;
        }

        /// <summary>
        /// Also fully qualified; this CatalogoReporte from ValueObjects is a separate property from
        /// the elemento selector above.
        /// </summary>
        public Common.ValueObjects.CatalogoReporte catalogoReporte {
            get;
            set;
        }

        public long idUbicacion {
            get;
            set;
        }

        public long idCliente {
            get;
            set;
        }

        public long idDomicilio {
            get;
            set;
        }

        public long idCredito {
            get;
            set;
        }

        public long idProducto {
            get;
            set;
        }

        public bool esKardex {
            get;
            set;
        }

        public int idCatalogoMovimiento {
            get;
            set;
        }

        public int tipo {
            get;
            set;
        }

        public int operacion {
            get;
            set;
        }

        public long idProveedor {
            get;
            set;
        }

        /// <summary>
        /// orden and elementoAtipico name their namespaces explicitly, like sucursal, so adding a
        /// same-named type to another imported namespace does not change what they bind to.
        /// </summary>
        public Common.Entities.Orden orden {
            get;
            set;
        }

        public Common.ValueObjects.Elemento elementoAtipico {
            get;
            set;
        }

        public EstatusPromocion estatusPromocion {
            get;
            set;
        }

        public bool soloGeneradas {
            get;
            set;
        }

        public EstatusIncidenciaCliente estatusIncidenciaCliente {
            get;
            set;
        }

        public int idSegmentoCliente {
            get;
            set;
        }

        public int idLinea {
            get;
            set;
        }

        /// <summary>
        /// String, Boolean and Int64, used from here on, are the same types as string, bool and
        /// long; the mixed spellings have no effect on behavior.
        /// </summary>
        public String atiende {
            get;
            set;
        }

        public EstatusPagoLiquidacion estatusPagoLiquidacion {
            get;
            set;
        }

        public Boolean agrupar {
            get;
            set;
        }

        /// <summary>
        /// listadoAuditoria, notificaciones and usuariosPermisos are null until assigned, so a
        /// caller must create each list before adding items.
        /// </summary>
        public List<Common.Entities.Auditoria> listadoAuditoria {
            get;
            set;
        }

        public List<NotificacionDTO> notificaciones {
            get;
            set;
        }

        public int consecutivo {
            get;
            set;
        }

        public bool excluirTimbradas {
            get;
            set;
        }

        public bool excluirIntentos {
            get;
            set;
        }

        public Boolean buscarFolio {
            get;
            set;
        }

        public String codigoConcepto {
            get;
            set;
        }

        public long idEntidad {
            get;
            set;
        }

        public Boolean verPercepciones {
            get;
            set;
        }

        public Boolean filtroFechaCreacion {
            get;
            set;
        }

        public Boolean programacionCliente {
            get;
            set;
        }

        public Boolean contabilizarReferenciados {
            get;
            set;
        }

        public string numeroFacturaPagoLiquidacion {
            get;
            set;
        }

        public long idDatosFiscales {
            get;
            set;
        }

        public Boolean desdeInicio {
            get;
            set;
        }

        public Boolean agruparGraficaTickets {
            get;
            set;
        }

        public Boolean soloTraspasos {
            get;
            set;
        }

        public long idElemento {
            get;
            set;
        }

        public string folio {
            get;
            set;
        }

        public Boolean verProductos {
            get;
            set;
        }

        public List<string> usuariosPermisos {
            get;
            set;
        }

        /// <summary>
        /// detallado through esCancelados are independent switches; nothing here stops several from
        /// being true together, so the consumer decides how combinations are handled.
        /// </summary>
        public Boolean detallado {
            get;
            set;
        }

        public Boolean esPorCanal {
            get;
            set;
        }

        public Boolean esPorEstatus {
            get;
            set;
        }

        public Boolean esFrentes {
            get;
            set;
        }

        public Boolean esEntregados {
            get;
            set;
        }

        public Boolean esTraspaso {
            get;
            set;
        }

        public Boolean esCancelados {
            get;
            set;
        }

        public InformacionGrafica informacionGrafica {
            get;
            set;
        }

        /// <summary>
        /// idSucursalOrigen is a separate value from the branch held in sucursal; setting one does
        /// not fill the other.
        /// </summary>
        public Int64 idSucursalOrigen {
            get;
            set;
        }

        public String textoReporte {
            get;
            set;
        }

        public Boolean incluyeDomicilio {
            get;
            set;
        }
        public Boolean frentesRecibidos {
            get;
            set;
        }

        public Boolean graficaLocal {
            get;
            set;
        }

        public Boolean esExpress {
            get;
            set;
        }

        public Boolean vieneDeReporte { //USADO PARA DETERMINAR DE DONDE SE ESTA LLAMANDO AL SP GRANDE DE VENTAS DETALLADO
            get;
            set;
        }

        public Boolean esTodos { //SE USA UNA SOLA FUNCION PARA LOS REPORTES DE FRENTES EN VEZ DE TENER UNA FUNCION MÁS EN REPORTES
            get;
            set;
        }
    }
}
