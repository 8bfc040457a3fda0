/*
 * Gives managed code a creatable handle on a second native COM class, found by its own Guid, with
 * the same function members. Each extern call runs on the native object. IArray, IGPParameter and
 * the environment, cancel and message objects cross as COM interface pointers, and booleans are
 * converted at the boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
namespace ESRI.ArcGIS.Geoprocessing
{
/// <summary>
/// The Guid differs from the other wrappers, so creating this class makes a separate native object
/// even though the member list is the same.
/// </summary>
[ComImport, ClassInterface(ClassInterfaceType.None), Guid("A9D6ED5C-9E98-48FB-BE30-27959997C431"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class GPUpgradeCacheStorageFormatWorkerClass : GPUpgradeCacheStorageFormatWorker, IGPFunction
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsLicensed();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

    /// <summary>
    /// The [In] marks pass updateValues and the interfaces one way only. The returned IGPMessages
    /// comes back as a COM interface pointer wrapped for managed use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
}
}
