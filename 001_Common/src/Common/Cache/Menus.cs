/*
 * Builds the menu key tables. getListaMenu returns a new Dictionary that maps each MNU_ key to its
 * display text, and most child keys extend their top-level key with a suffix.
 * getListaMenuSiempreActivos returns a new list of six of those keys. Both methods allocate new
 * collections on every call, so a caller can modify what it gets without affecting later calls.
 * Keys must be unique, but texts may repeat: "Camiones", for example, appears under three keys.
 */
using System.Collections.Generic;

namespace Common.Cache
{
    public static class Menus
    {
        /// <summary>
        /// Entries are added in a fixed order, but Dictionary&lt;TKey,TValue&gt; does not guarantee
        /// enumeration order, so code should look entries up by key rather than rely on their
        /// position.
        /// </summary>
        public static Dictionary<string, string> getListaMenu()
        {
            // Uses the default string comparer, which is ordinal and case-sensitive, so a lookup
            // must match the exact casing of the MNU_ key.
            var dict = new Dictionary<string, string>();
            // Add throws ArgumentException when the key already exists. A duplicate key added
            // anywhere below would make every call fail, so each new entry needs an unused key.
            dict.Add("MNU_ARCH", "Archivo");
            dict.Add("MNU_ARCH_CONF_EQUIPO", "Configurar Equipo");
            dict.Add("MNU_ARCH_IMPRESORA", "Impresoras");
            dict.Add("MNU_ARCH_COFIGURA", "Configurar Sucursal");
            dict.Add("MNU_ARCH_COF_RETI", "Configurar Retiros");
            dict.Add("MNU_ARCH_ACTUALIZA", "Actualizaciones");
            dict.Add("MNU_ARCH_SALIR", "Salir");

            dict.Add("MNU_VENT", "Ventas");
            dict.Add("MNU_VENT_PEDIDO", "Pedidos");
            dict.Add("MNU_VENT_PRESUPUESTO", "Presupuestos");
            dict.Add("MNU_VENT_TRASPASO", "Traspasos");
            dict.Add("MNU_VENT_DEVOLUCION", "Devoluciones");
            dict.Add("MNU_VENT_ATIPICA", "Atípica");
            dict.Add("MNU_VENT_TABLERO", "Tablero");
            dict.Add("MNU_VENT_ENV_COB", "Enviar para Cobro");
            dict.Add("MNU_VENT_PED_SUC", "Pedidos Sucursal");

            // MNU_CATA_CAMION shares its text with MNU_FINA_CAMION and MNU_TALLER_CAMION, so only
            // the key tells these three entries apart.
            dict.Add("MNU_CATA", "Catálogos");
            dict.Add("MNU_CATA_CLIENTE", "Clientes");
            dict.Add("MNU_CATA_LINEA", "Líneas");
            dict.Add("MNU_CATA_SUBLINEA", "Sublíneas");
            dict.Add("MNU_CATA_MARCA", "Marcas");
            dict.Add("MNU_CATA_PROVEEDOR", "Proveedores");
            dict.Add("MNU_CATA_PRODUCTO", "Productos");
            dict.Add("MNU_CATA_EMPLEADO", "Empleados");
            dict.Add("MNU_CATA_USUARIO", "Usuarios");
            dict.Add("MNU_CATA_MUNICIPIO", "Municipios");
            dict.Add("MNU_CATA_COLONIA", "Colonias");
            dict.Add("MNU_CATA_SUCURSAL", "Sucursales");
            dict.Add("MNU_CATA_CAMION", "Camiones");
            dict.Add("MNU_CATA_PARAMETRO", "Parámetros");
            dict.Add("MNU_CATA_UBICACION", "Ubicaciones");
            dict.Add("MNU_CATA_AREA", "Áreas");
            dict.Add("MNU_CATA_PROMO", "Promociones");
            dict.Add("MNU_CATA_PAQUE", "Paquetes");
            dict.Add("MNU_CATA_UNIFORMES", "Uniformes");

            dict.Add("MNU_FINA", "Financiero");
            dict.Add("MNU_FINA_PAGOS", "Pagos y Liquidaciones");
            dict.Add("MNU_FINA_EGRESO", "Egresos");
            dict.Add("MNU_FINA_CAMION", "Camiones");
            dict.Add("MNU_FINA_CREDITO", "Creditos");
            dict.Add("MNU_FINA_SUELDO", "Sueldos y Salarios");
            dict.Add("MNU_FINA_PRESTAMO", "Prestamos");
            dict.Add("MNU_FINA_INCIDENC", "Incidencias");
            dict.Add("MNU_FINA_RETIRO", "Retiros");
            dict.Add("MNU_FINA_SALDO_FAVOR", "Saldo a Favor");
            dict.Add("MNU_FINA_VALES", "Vales");
            dict.Add("MNU_FINA_DESPAGO", "Despago");
            dict.Add("MNU_FINA_EXTRAS", "Extras");
            dict.Add("MNU_FINA_AJUSTE", "Ajustar Retiro");

            // MNU_INVE_MAT_DAN and MNU_REPO_MAT_DANIADO both read Material Dañado, but their keys
            // differ.
            dict.Add("MNU_INVE", "Inventario");
            dict.Add("MNU_INVE_MOVIMIENTO", "Movimientos");
            dict.Add("MNU_INVE_RECALCULO", "Recálculo");
            dict.Add("MNU_INVE_ORDENCOMPRA", "Órden de Compra");
            dict.Add("MNU_INVE_ORDENTRASPA", "Órden de Traspaso");
            dict.Add("MNU_INVE_CALCOMPRAS", "Calendario de Compras");
            dict.Add("MNU_INVE_CALCONTEO", "Calendario de Conteo");
            dict.Add("MNU_INVE_CLASIFICA", "Clasificar A y B");
            dict.Add("MNU_INVE_FALTANTE", "Faltantes");
            dict.Add("MNU_INVE_USO_INTERNO", "Uso Interno");
            dict.Add("MNU_INVE_REQUISICION", "Requisición");
            dict.Add("MNU_INVE_MAT_DAN", "Material Dañado");
            dict.Add("MNU_INVE_NEGATIVO", "Inventario negativo");

            // The largest group, with 24 child keys under MNU_REPO.
            dict.Add("MNU_REPO", "Reportes");
            dict.Add("MNU_REPO_LISTAPRODUC", "Listado de Productos");
            dict.Add("MNU_REPO_VENTAS", "Ventas");
            dict.Add("MNU_REPO_CANCELACION", "Cancelación/Devolución");
            dict.Add("MNU_REPO_PEDIDOSCLIE", "Pedidos del Cliente");
            dict.Add("MNU_REPO_PORPRODUCTO", "Por Productos");
            dict.Add("MNU_REPO_DEMOVIMIENT", "De Movimientos");
            dict.Add("MNU_REPO_ORDENES", "Órdenes");
            dict.Add("MNU_REPO_VARIOS", "Varios");
            dict.Add("MNU_REPO_ATIPICA", "Ventas Atípicas");
            dict.Add("MNU_REPO_TRASPASO", "Traspasos");
            dict.Add("MNU_REPO_MAT_DANIADO", "Material Dañado");
            dict.Add("MNU_REPO_VALES", "Vales");
            dict.Add("MNU_REPO_PROMO", "Promociones");
            dict.Add("MNU_REPO_INC", "Incidencias");
            dict.Add("MNU_REPO_CRED", "Créditos");
            dict.Add("MNU_REPO_RETIRO", "Retiros");
            dict.Add("MNU_REPO_COBRO", "Cobros");
            dict.Add("MNU_REPO_ADQUI", "Adquisiciones");
            dict.Add("MNU_REPO_USO_INT", "Uso Interno");
            dict.Add("MNU_REPO_CLIE_PROD", "Pedidos Cliente Producto");
            dict.Add("MNU_REPO_DESPAGO", "Despagos");
            dict.Add("MNU_REPO_PROD_FREN", "Productos Frentes");
            dict.Add("MNU_REPO_GRAFICAS", "Gráfica ventas");
            dict.Add("MNU_REPO_GRAF_LOG", "Gráfica logística");

            // MNU_FACT and its child MNU_FACT_FACTURAS carry the same text, as MNU_AYUD and
            // MNU_AYUD_ACERCA do further down.
            dict.Add("MNU_FACT", "Facturas");
            dict.Add("MNU_FACT_FACTURAS", "Facturas");
            dict.Add("MNU_FACT_CONFIG", "Configuración");
            dict.Add("MNU_FACT_PROG", "Programar");
            dict.Add("MNU_FACT_COLO", "Agregar Colonia");
            dict.Add("MNU_FACT_VALID", "Validar Conexión");
            dict.Add("MNU_FACT_DATOS", "Datos Fiscales");
            dict.Add("MNU_FACT_LIBRE", "Factura Libre");

            dict.Add("MNU_ADMON", "Administración");
            dict.Add("MNU_ADMON_PERSO", "Adquisición Personal");
            dict.Add("MNU_ADMON_AUDIT", "Auditoría");
            dict.Add("MNU_ADMON_FLUJO", "Cambiar Flujo");
            dict.Add("MNU_ADMON_FESTIVO", "Día Festivo");

            dict.Add("MNU_TALLER", "Taller");
            dict.Add("MNU_TALLER_CAMION", "Camiones");
            dict.Add("MNU_TALLER_REFA", "Refacciones");
            dict.Add("MNU_TALLER_OT", "Órden de Trabajo");
            dict.Add("MNU_TALLER_FALLA", "Fallas");

            dict.Add("MNU_ANDAM", "Andamios");
            dict.Add("MNU_ANDAM_RENTAR", "Rentar");

            dict.Add("MNU_AYUD", "Acerca de ...");
            dict.Add("MNU_AYUD_ACERCA", "Acerca de ...");
            dict.Add("MNU_AYUD_MANUAL", "Manual de Usuario");

            // None of these five keys has a top-level parent entry. Of them, only MNU_INICIAR also
            // appears in getListaMenuSiempreActivos.
            dict.Add("MNU_INICIAR", "Iniciar Sesión");
            dict.Add("MNU_CERRAR", "Cerrar Sesión");
            dict.Add("MNU_PENDIENTES", "Mis Pendientes");
            dict.Add("MNU_CAM_PASS", "Cambiar Datos");
            dict.Add("MNU_ACT_PERMISO", "Actualizar Permisos");

            dict.Add("MNU_NOMINA", "Nómina");
            dict.Add("MNU_NOMINA_REGISTRO", "Registrar");
            dict.Add("MNU_NOMINA_CALCULAR", "Calcular");
            dict.Add("MNU_NOMINA_MOVIM", "Movimientos");
            dict.Add("MNU_NOMINA_PRESTAMO", "Préstamos");
            dict.Add("MNU_NOMINA_CONSU", "Consumos Personal");
            dict.Add("MNU_NOMINA_REPORTE", "Reportes");
            dict.Add("MNU_NOMINA_VACACION", "Vacaciones");
            dict.Add("MNU_NOMINA_AHORRO", "Ahorro");
            dict.Add("MNU_NOMINA_REP_CTRL", "Reporte Control");

            // MNU_UNIF is a top-level key separate from MNU_CATA_UNIFORMES, although both read
            // Uniformes.
            dict.Add("MNU_UNIF", "Uniformes");
            dict.Add("MNU_UNIF_CATALOGO", "Catálogo");
            dict.Add("MNU_UNIF_OT", "Ordenar");
            dict.Add("MNU_UNIF_TRAS", "Traspasar");

            dict.Add("MNU_SELLO", "Sello");
            dict.Add("MNU_SELLO_ESTRUCT", "Estructura Archivos");

            // MNU_REP_BEREL does not begin with MNU_REPO_, so it falls outside the Reportes key
            // prefix even though its text names reports.
            dict.Add("MNU_REP_BEREL", "Reportes Berel");
            dict.Add("MNU_REP_BEREL_VENTAS", "Ventas");

            return dict;
        }

        /// <summary>
        /// Returns six keys, and getListaMenu defines each of them, so looking any of them up in
        /// that dictionary succeeds. A List accepts any string, so adding a key here that the
        /// dictionary lacks would not fail here, but a later lookup of it would miss.
        /// </summary>
        public static List<string> getListaMenuSiempreActivos()
        {
            List<string> menus = new List<string>();

            menus.Add("MNU_ARCH");
            menus.Add("MNU_ARCH_SALIR");
            menus.Add("MNU_AYUD");
            menus.Add("MNU_AYUD_ACERCA");
            menus.Add("MNU_AYUD_MANUAL");
            menus.Add("MNU_INICIAR");

            return menus;
        }
    }
}
