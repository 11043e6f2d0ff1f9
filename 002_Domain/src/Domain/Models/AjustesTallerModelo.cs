using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    /// <summary>
    /// Thin domain wrapper. Every save forwards to the ajustes-taller repository along with the
    /// connection mode inherited from ModoConexion.
    /// </summary>
    public class AjustesTallerModelo : ModoConexion
    {
        private IRepositorioAjustesTaller repositorioAjustesTaller;
        public AjustesTallerModelo()
        {
            // The repository is created here, one per model instance, so callers cannot substitute
            // another implementation.
            repositorioAjustesTaller = new RepositorioAjustesTaller();
        }

        /// <summary>
        /// Metodo que guarda los movimientos de una orden surtida
        /// </summary>
        /// <param name="orden"></param>
        /// <returns></returns>
        public int guardarMovimientosOrdenSurtida(Orden orden)
        {
            return this.repositorioAjustesTaller.guardarMovimientosOrdenSurtida(orden, this.tipoConexion);
        }

        /// <summary>
        /// Metodo que guarda los movimientos al quitar el surtido de taller de una orden
        /// </summary>
        /// <param name="orden"></param>
        /// <returns></returns>
        public int guardarMovimientosOrdenQuitarSurtidoTaller(Orden orden)
        {
            return this.repositorioAjustesTaller.guardarMovimientosOrdenQuitarSurtidoTaller(orden, this.tipoConexion);
        }

        /// <summary>
        /// Metodo que guarda el ajuste cuando una ajuste se envia a taller en taller
        /// </summary>
        /// <param name="tallerEnTaller"></param>
        /// <param name="ordenTaller"></param>
        /// <returns></returns>
        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller)
        {
            // Two overloads share this name. The argument types pick between the taller-en-taller
            // and uso-interno adjustments, and each returns the repository's int unchanged.
            return this.repositorioAjustesTaller.guardarMovimientosEnTaller(tallerEnTaller, ordenTaller, this.tipoConexion);
        }

        /// <summary>
        /// Metodo que guarda el ajuste cuando una ajuste se envia a taller por uso interno
        /// </summary>
        /// <param name="usoInterno"></param>
        /// <returns></returns>
        public int guardarMovimientosEnTaller(UsoInterno usoInterno)
        {
            return this.repositorioAjustesTaller.guardarMovimientosEnTaller(usoInterno, this.tipoConexion);
        }
        
    }
}
