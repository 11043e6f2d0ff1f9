/*
 * Holds a single string, zona, and no other fields.
 */
namespace Common.Entities
{
    public class ZonaColonia
    {
        public string zona { get; set; }
    }
}
