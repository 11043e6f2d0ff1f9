/*
 * Builds SQL text for a folder-and-file tree kept in two tables: a template structure and a
 * per-branch structure. Branch rows also carry a path, a file type and a progress percentage. Rows
 * link to their parent through padre, and updates address them by codigo. A delete sets estatus to
 * 0, and the listing and search queries hide those rows by requiring estatus=1. Rename and delete
 * only touch rows flagged permiteModificar=1. Each method returns a new StringBuilder for the
 * caller to bind.
 */
namespace Common.Querys {
    using Common.Objetos;
    using System;
    using System.Text;
    
    
    public class ConsultasSello {
        
        public StringBuilder obtenerEstructura() {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idEstructuraCarpetas, codigo, nombreCarpeta, nivel, porcentaje, padre,  ");
            sb.Append("usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion, consecutivo, permiteAgregar, permiteModificar ");
            sb.Append(string.Format("from {0} ", Tablas.ESTRUCTURA_CARPETAS));
            sb.Append("where padre=@padre ");
            sb.Append("order by consecutivo ");
            return sb;
        }
        
        /// <summary>
        /// Only active rows are read. sucursal must not be null, since Trim is called on it. A
        /// blank or whitespace value skips the name filter, and any other value must match
        /// nombreArchivoCarpeta exactly.
        /// </summary>
        public StringBuilder obtenerEstructuraSucursal(string sucursal = "", bool todos = false) {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idEstructuraSucursal,codigo,nombreArchivoCarpeta,nivel,porcentaje,padre,rutaFisica,  ");
            sb.Append("usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,consecutivo,tipoArchivo, permiteAgregar, codigoPrincipal,permiteModificar ");
            sb.Append(string.Format("from {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            sb.Append("where 1 = 1 ");
            sb.Append("and estatus=1 ");
            if ((sucursal.Trim().Length > 0)) {
                sb.Append("and nombreArchivoCarpeta=@sucursal ");
            }
            if (todos) {
            }
            else {
                sb.Append("and padre=@padre ");
            }
            sb.Append("order by consecutivo ");
            return sb;
        }
        
        public StringBuilder guardarEstructuraSucursal() {
            StringBuilder query = new StringBuilder();
            // estatus is not in the column list. Whether the new row appears in the estatus=1
            // queries therefore depends on that column's default.
            query.Append(string.Format("insert into {0}(idEstructuraSucursal,codigo,nombreArchivoCarpeta,nivel,porcentaje,padre,rutaFisica,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,consecutivo,tipoArchivo,permiteAgregar,codigoPrincipal,permiteModificar)values ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("(@idEstructuraSucursal,@codigo,@nombreArchivoCarpeta,@nivel,@porcentaje,@padre,@rutaFisica,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion,@consecutivo,@tipoArchivo,@permiteAgregar,@codigoPrincipal,@permiteModificar) ");
            return query;
        }
        
        /// <summary>
        /// Renames the row by codigo. A row whose permiteModificar is not 1 is simply not matched,
        /// so the statement succeeds with zero rows affected.
        /// </summary>
        public StringBuilder actualizarEstructuraSucursal() {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("set nombreArchivoCarpeta = @nombreArchivoCarpeta, ");
            query.Append("usuarioModificacion = @usuarioModificacion, ");
            query.Append("fechaModificacion = now() ");
            query.Append("where codigo=@codigo ");
            query.Append("and permiteModificar=1 ");
            return query;
        }
        
        /// <summary>
        /// Rows with tipoArchivo 0 are left out of progress updates. Unlike rename and delete, this
        /// ignores permiteModificar.
        /// </summary>
        public StringBuilder actualizarEstructuraAvance() {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("set porcentaje = @porcentaje, ");
            query.Append("usuarioModificacion = @usuarioModificacion, ");
            query.Append("fechaModificacion = now() ");
            query.Append("where codigo=@codigo ");
            query.Append("and tipoArchivo not in (0) ");
            return query;
        }
        
        /// <summary>
        /// Deletes by setting estatus to 0, so the row stays in the table but drops out of the
        /// active listings. It has the same permiteModificar guard as the rename.
        /// </summary>
        public StringBuilder actualizarEstructuraEliminar() {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("set estatus = 0, ");
            query.Append("usuarioModificacion = @usuarioModificacion, ");
            query.Append("fechaModificacion = now() ");
            query.Append("where codigo=@codigo ");
            query.Append("and permiteModificar=1 ");
            return query;
        }
        
        /// <summary>
        /// This parameterless overload looks a row up by codigo with no estatus filter, so rows set
        /// to estatus 0 are still returned.
        /// </summary>
        public StringBuilder obtenerEstructuraSucursal() {
            StringBuilder query = new StringBuilder();
            query.Append("select idEstructuraSucursal,codigo,nombreArchivoCarpeta,nivel,porcentaje,padre,rutaFisica,  ");
            query.Append("usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,consecutivo,tipoArchivo, permiteAgregar, codigoPrincipal, permiteModificar ");
            query.Append(string.Format("from {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("where 1 = 1 ");
            query.Append("and codigo=@codigo ");
            return query;
        }
        
        public StringBuilder filtroEstructuraSucursal() {
            StringBuilder query = new StringBuilder();
            query.Append("select codigo, nombreArchivoCarpeta, padre, tipoArchivo  ");
            query.Append(string.Format("from {0} ", Tablas.ESTRUCTURA_SUCURSAL));
            query.Append("where 1 = 1 ");
            query.Append("and nombreArchivoCarpeta like @filtro ");
            query.Append("and codigoPrincipal = @codigoPrincipal ");
            query.Append("and estatus=1 ");
            return query;
        }
    }
}
