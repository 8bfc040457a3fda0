/*
 * Exposes a COM-created geoprocessing value whose content is owned by the native object named in
 * the Guid attribute; the managed class only forwards calls. The value can be emptied, tested,
 * converted to and from text, cloned and compared. It persists either as XML through a
 * caller-supplied serialization context or as binary data through a COM stream. A round trip pairs
 * Serialize with Deserialize, or Save with Load, on objects of this same class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
	[Guid("94F81626-002E-4C51-8829-A04C6CB5E8EA")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GPRasterGDBEnvStatisticsClass : GPRasterGDBEnvStatistics, IGPRasterGDBEnvStatistics, IGPValue, IClone, IXMLSerialize, IPersistStream
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGPDataType get_DataType();
		/// <summary>
		/// IsEmpty reports whether the value holds content, and Empty resets it to the state in
		/// which IsEmpty returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsEmpty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Empty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAsText();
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
		/// <summary>
		/// Serialize and Deserialize move the value through the XML context the caller supplies.
		/// Deserialize fills this existing object and does not return a new one.
		/// </summary>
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
        /// Writes the value to a COM stream. GetSizeMax reports, in its out parameter, the most
        /// bytes such a write needs, so a caller can size the stream first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save(
        	[In][MarshalAs(UnmanagedType.Interface)] IStream pstm, 
        	[In] int fClearDirty);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
	}
}
