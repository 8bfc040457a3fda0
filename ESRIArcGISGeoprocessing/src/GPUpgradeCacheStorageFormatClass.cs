/*
 * Wraps a creatable COM class, named by the Guid below, so managed code can call the native
 * geoprocessing function. No method has a managed body. The runtime forwards each call through COM
 * interop to the native object and converts the arguments and results at the boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
namespace ESRI.ArcGIS.Geoprocessing
{
/// <summary>
/// With ComImport and this Guid, using new on the class creates the native object.
/// ClassInterfaceType.None means callers reach it only through the interfaces it implements.
/// </summary>
[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("D524FE54-3158-4320-A6F4-671C8CE78670")]
public class GPUpgradeCacheStorageFormatClass : GPUpgradeCacheStorageFormat, IGPFunction
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsLicensed();

    /// <summary>
    /// Marshaling an object return as Struct turns the native VARIANT into the matching managed
    /// value, or null when the VARIANT is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
}
}
