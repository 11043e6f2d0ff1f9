/*
 * Two kinds: IMAGEN is 0 and ARCHIVO_PLANO is 1. The default is IMAGEN.
 */
namespace Common.ValueObjects
{
    public enum ArchivoFTP { IMAGEN, ARCHIVO_PLANO }
}
