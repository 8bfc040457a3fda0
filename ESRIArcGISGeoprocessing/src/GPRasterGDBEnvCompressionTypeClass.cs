/*
 * Declares a managed wrapper for a COM class named by the Guid attribute. Calling new on it makes
 * the runtime create the native object, and every member is an extern forwarded to that object,
 * not run in C#. Together the members describe a geoprocessing data type: its names, help location
 * and editing control, plus building values from text and validating them. IClone members copy and
 * compare the object. All state lives in the native object, and callers can reach the same members
 * through IGPDataType or IClone casts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
	[Guid("3A6E3231-E3E8-4827-B8BD-49E17B43D1A9")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GPRasterGDBEnvCompressionTypeClass : GPRasterGDBEnvCompressionType, IGPRasterGDBEnvCompressionType, IGPDataType, IClone
	{
		/// <summary>
		/// Strings cross the boundary as COM BSTRs, which the marshaler converts to and from .NET
		/// strings; the same holds for every BStr-marked string in this class.
		/// </summary>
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
		/// Parses text into a new value object of this data type. ValidateValue later checks such a
		/// value against a domain and returns a message object describing the outcome.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPValue CreateValue(
			[In][MarshalAs(UnmanagedType.BStr)] string text);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessage ValidateDataType(
			[In][MarshalAs(UnmanagedType.Interface)] IGPDataType Type);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessage ValidateValue(
			[In][MarshalAs(UnmanagedType.Interface)] IGPValue Value, 
			[In][MarshalAs(UnmanagedType.Interface)] IGPDomain Domain);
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
