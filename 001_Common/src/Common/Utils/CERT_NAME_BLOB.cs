/*
 * A byte count cbData plus a pointer pbData. Structs default to sequential layout, so the field
 * order matters for interop.
 */
using System;

namespace Common.Utils
{
    public struct CERT_NAME_BLOB
    {
        public Int32 cbData;
        public IntPtr pbData;
    }
}
