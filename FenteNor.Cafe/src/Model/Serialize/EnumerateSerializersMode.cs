/*
 * Flags for EnumerateSerializers: recursion, traversal order and which serializer kinds to skip.
 */
using System;

namespace FenteNor.Cafe.Model.Serialize
{
    [Flags]
    public enum EnumerateSerializersMode
    {
        Unspecified = 0x0000,
        PerformRecursive = 0x0001,
        PerformDepthFirst = 0x0002,
        ExcludePropertySerializers = 0x0004,
        ExcludeItemSerializers = 0x0008
    }
}
