/*
 * Declares managed wrappers for four COM geoprocessing tool classes, each pairing its own coclass
 * interface with IGPFunction. No member has a managed body: every method is an extern InternalCall
 * that the runtime routes to the COM object named by the class's Guid. A caller creates an
 * instance with new, then calls IsLicensed, Validate and Execute on that same object, passing
 * parameter values as an IArray and environment settings through an IGPEnvironmentManager.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Geoprocessing
{
	/// <summary>
	/// The Guid is the CLSID used when new creates the COM object. FCanCreate marks the class as
	/// creatable, and ClassInterfaceType.None stops the runtime from generating a class interface,
	/// so only the listed interfaces are exposed.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("146C00E9-448D-4D2A-977E-B22B9C6A446B")]
	public class GPServerCachingManageMapCacheTilesClass : GPServerCachingManageMapCacheTiles, IGPFunction
	{
		/// <summary>
		/// With InternalCall and extern there is no managed body, so the call goes straight to the
		/// COM implementation and its result comes back as a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsLicensed();

		/// <summary>
		/// The result is marshaled from a VARIANT (UnmanagedType.Struct), so the caller gets a
		/// boxed object whose runtime type depends on what the COM side returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

		/// <summary>
		/// updateValues is passed through unchanged, and the returned IGPMessages pointer arrives
		/// wrapped in a runtime callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

		/// <summary>
		/// All four arguments are in-only interface pointers. Execute returns nothing, so results
		/// reach the caller through the message object it passed in, or as a COMException when the
		/// call returns a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
	}

	/// <summary>
	/// Has the same layout as the class above but is bound to a different CLSID and coclass
	/// interface.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("EFFAE3C7-D681-428C-9FE4-B28AF7208C0A")]
	public class GPServerCachingManageMapCacheTilesWorkerClass : GPServerCachingManageMapCacheTilesWorker, IGPFunction
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsLicensed();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
	}

	/// <summary>
	/// Has the same creation rules as the other wrappers: new instantiates the COM class with this
	/// CLSID.
	/// </summary>
	[ComImport, Guid("1CF3FF42-1C26-42BD-8789-263F14BC4BC4"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class GPServerCachingValidateMapCacheTilesClass : GPServerCachingValidateMapCacheTiles, IGPFunction
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsLicensed();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessages Validate([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In] bool updateValues, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
	}

	/// <summary>
	/// Has the same layout again, with its own CLSID.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("6984F70D-97FC-4738-983D-0876F031C3A3")]
	public class GPServerCachingValidateMapCacheTilesWorkerClass : GPServerCachingValidateMapCacheTilesWorker, IGPFunction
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
		/// Follows the same marshaling as the other Execute methods: in-only interface pointers and
		/// no return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IArray paramvalues, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel TrackCancel, [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr, [In, MarshalAs(UnmanagedType.Interface)] IGPMessages message);
	}
}
