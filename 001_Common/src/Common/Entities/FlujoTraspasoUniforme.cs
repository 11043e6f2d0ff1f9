/*
 * Empty class that declares no members and carries no data.
 */
namespace Common.Entities
{
    public class FlujoTraspasoUniforme
    {
    }
}
