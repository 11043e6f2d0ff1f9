using Common.ValueObjects;

namespace Domain.Models
{
    /// <summary>
    /// Base de todos los modelos: la base de datos en la que trabajan, Local por omisión.
    /// </summary>
    public class ModoConexion
    {
        public TipoConexion tipoConexion = TipoConexion.Local;
    }
}
