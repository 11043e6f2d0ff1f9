/*
 * UNA starts at 1 and CINCO is 5, so each value equals its count. The default value 0 has no name.
 */
namespace Common.ValueObjects
{
    public enum NumeroCopias { UNA = 1, DOS, TRES, CUATRO, CINCO }
}
