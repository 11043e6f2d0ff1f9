/*
 * TRABAJADAS is 0 and DESCANSADAS is 1. The default is TRABAJADAS.
 */
namespace Common.ValueObjects
{
    public enum ModoVacacionesIncapacidad { TRABAJADAS, DESCANSADAS }
}
