/*
 * Database a model works against; ModoConexion starts every model on Local (0).
 */
namespace Common.ValueObjects
{
    public enum TipoConexion { Local, Portal, Error, Libre }
}
