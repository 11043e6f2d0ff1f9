/*
 * Four entity actions, numbered 0 (Add) to 3 (List) in declared order.
 */
using System.Collections.Generic;

namespace Common.ValueObjects
{
    public enum AccionesEntidad
    {
        Add,
        Remove,
        Update,
        List
    }
}
