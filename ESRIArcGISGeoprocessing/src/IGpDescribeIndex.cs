/*
 * Declares a COM interface for reading an index's description: its name, ascending and unique
 * flags, and the fields it covers, each fetched through its dispatch ID.
 */
namespace ESRI.ArcGIS.Geoprocessing
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B6DA9AD5-C907-403A-A1B6-7CF2CCBA0D54"), TypeLibType((short) 0x1100)]
    public interface IGpDescribeIndex
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The flags arrive as BSTR strings, not booleans, so callers must compare or parse the
        /// text.
        /// </summary>
        [DispId(2)]
        string IsAscending { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        string IsUnique { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        IGpEnumObject Fields { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
