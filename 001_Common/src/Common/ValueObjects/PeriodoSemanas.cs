/*
 * Has no members yet, so its default 0 carries no name.
 */
namespace Common.ValueObjects
{
    public enum PeriodoSemanas { }
}
