/*
 * Declares a creatable COM wrapper for a third native geoprocessing function, found by its Guid.
 * Each member is extern with InternalCall, so calling it dispatches to the native implementation
 * and does not run managed code. Parameters and results are marshaled according to their MarshalAs
 * attributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
namespace ESRI.ArcGIS.Geoprocessing
{
/// <summary>
/// A new instance creates the native object with this Guid, and the class exposes no class
/// interface of its own, only the interfaces it implements.
/// </summary>
[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("1D300D80-D399-4E13-80F7-F49F0067879E")]
public class GPUpgradeMapServerCacheStorageFormatClass : GPUpgradeMapServerCacheStorageFormat, IGPFunction
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsLicensed();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

    /// <summary>
    /// Execute has no return value. All four of its arguments are passed in as COM interface
    /// pointers that the native side receives for the length of the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
}
}
