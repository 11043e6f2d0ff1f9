/*
 * Struct that uses the default sequential layout. Its two string fields marshal as pointers to
 * null-terminated UTF-16 strings (LPWStr). The remaining fields are 32-bit unsigned integers and
 * one pointer, laid out in declared order.
 */
using System;
using System.Runtime.InteropServices;

namespace Common.Utils
{
    public struct CRYPT_KEY_PROV_INFO
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public String pwszContainerName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public String pwszProvName;
        public UInt32 dwProvType;
        public UInt32 dwFlags;
        public UInt32 cProvParam;
        public IntPtr rgProvParam;
        public UInt32 dwKeySpec;
    }
}
