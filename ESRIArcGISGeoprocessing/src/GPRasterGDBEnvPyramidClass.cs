/*
 * Wraps a COM-created geoprocessing value object whose state is held entirely by the native
 * instance behind the Guid attribute, with every extern member forwarded there. The value can be
 * cleared and tested for emptiness, read and written as text, and copied and compared through
 * IClone. It can also be written to XML through Serialize and Deserialize, and saved to or loaded
 * from a COM stream through the IPersistStream members. GetClassID reports the class id a loader
 * needs to recreate the object before calling Load on saved data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
	[Guid("23FB67CA-72AD-4A7B-B4AC-3705C1C5D6CF")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GPRasterGDBEnvPyramidClass : GPRasterGDBEnvPyramid, IGPRasterGDBEnvPyramid3, IGPValue, IClone, IXMLSerialize, IPersistStream
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPDataType get_DataType();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsEmpty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Empty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAsText();
		/// <summary>
		/// Returns a message object describing the result of parsing the text into this value, so
		/// the caller must inspect it to learn the outcome.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPMessage SetAsText(
			[In][MarshalAs(UnmanagedType.BStr)] string text);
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
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Serialize(
			[In][MarshalAs(UnmanagedType.Interface)] IXMLSerializeData data);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deserialize(
			[In][MarshalAs(UnmanagedType.Interface)] IXMLSerializeData data);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load(
			[In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
		/// <summary>
		/// fClearDirty is a COM BOOL passed as int: 1 asks the object to clear its dirty state
		/// after writing, and 0 leaves that state unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save(
			[In][MarshalAs(UnmanagedType.Interface)] IStream pstm, 
			[In] int fClearDirty);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
	}
}
