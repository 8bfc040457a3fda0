/*
 * Declares an IUnknown-based COM interface, IGPFieldInfoProperty2, whose two methods read and set
 * a start and end pair of 32-bit integers; unlike IGPFieldMap's methods of the same names, these
 * take no Index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// Summary description for IGPFieldInfoProperty2.
    /// </summary>
    [ComImport]
    [Guid("8FB38849-B524-4E75-819C-80E6152B2B9F")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFieldInfoProperty2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTextPos(out System.Int32 Start, out System.Int32 end);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextPos([In] System.Int32 Start, [In] System.Int32 end);
    }
}
