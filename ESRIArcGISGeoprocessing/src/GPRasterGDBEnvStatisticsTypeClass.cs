/*
 * Declares a COM-backed data type that describes its own values: it gives names, help and an
 * editing control, turns text into value objects, and checks values and types. Creating it with
 * new makes the runtime instantiate the native class named in the Guid attribute. Every member is
 * an extern that is forwarded there, so the managed class holds no state of its own. IClone
 * members let callers copy the type object and compare two of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
	[Guid("35907611-034A-4CA4-A707-4F98ED961EFA")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GPRasterGDBEnvStatisticsTypeClass : GPRasterGDBEnvStatisticsType, IGPRasterGDBEnvStatisticsType, IGPDataType, IClone
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Name();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_DisplayName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern UID get_ControlCLSID();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IName get_FullName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_HelpFile();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HelpContext();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_MetadataFile();
		/// <summary>
		/// Builds a fresh value object of this type from text. The result comes back typed as
		/// IGPValue, so a cast is needed for members specific to the value class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPValue CreateValue(
			[In][MarshalAs(UnmanagedType.BStr)] string text);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessage ValidateDataType(
			[In][MarshalAs(UnmanagedType.Interface)] IGPDataType Type);
		/// <summary>
		/// Checks Value against Domain and the rules of this type. The outcome comes back as a
		/// message object that the caller must read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessage ValidateValue(
			[In][MarshalAs(UnmanagedType.Interface)] IGPValue Value, 
			[In][MarshalAs(UnmanagedType.Interface)] IGPDomain Domain);
		/// <summary>
		/// Clone returns a separate object typed as IClone, so a cast is needed to reach the data
		/// type members on the copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IClone Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Assign(
			[In][MarshalAs(UnmanagedType.Interface)] IClone src);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsEqual(
			[In][MarshalAs(UnmanagedType.Interface)] IClone other);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsIdentical(
			[In][MarshalAs(UnmanagedType.Interface)] IClone other);
	}
}
