/*
 * Declares a COM-backed data type object that the runtime creates from the Guid attribute when new
 * is called. It reports its name, display name, help location and editing control, builds values
 * from text, and validates values and other data types. It also supports copying and comparison.
 * The managed class holds no fields; each extern declaration only maps to a slot of the COM
 * interfaces it implements, and the native object does all the work.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
	[Guid("59BA607A-071B-44F3-806E-CD4751C49EB9")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GPRasterGDBEnvPyramidTypeClass : GPRasterGDBEnvPyramidType, IGPRasterGDBEnvPyramidType, IGPDataType, IClone
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Name();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_DisplayName();
		/// <summary>
		/// Returns a UID object, not a System.Guid, holding the class id of the control used to
		/// edit values of this type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern UID get_ControlCLSID();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IName get_FullName();
		/// <summary>
		/// HelpFile and HelpContext are read together: the context number selects a topic inside
		/// the returned help file.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_HelpFile();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HelpContext();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_MetadataFile();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPValue CreateValue(
			[In][MarshalAs(UnmanagedType.BStr)] string text);
		/// <summary>
		/// Checks whether another data type is compatible with this one and reports the answer as a
		/// message object, not a bool.
		/// </summary>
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
		/// <summary>
		/// Assign copies the state of src into this existing object. IsEqual compares content,
		/// while IsIdentical asks whether both references denote the same object.
		/// </summary>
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
