/*
 * Three static flags, each false at start, shared across the whole process with no
 * synchronization.
 */
namespace Common.Cache
{
    public static class Procesos
    {
        public static bool procesandoBatch = false;

        public static bool procesandoBatchService = false;

        public static bool procesandoBatchFacturasService = false;
    }
}
