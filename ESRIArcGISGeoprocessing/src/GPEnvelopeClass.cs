/*
 * Gives managed code a COM object holding a rectangular extent bounded by minimum and maximum X
 * and Y, with all state kept in the COM instance and each extern method forwarded to it by the
 * runtime. Callers fill it from text through SetAsText or from four numbers through SetCoords,
 * read it back as text, copy or compare it through IClone, and persist it as XML or to a binary
 * stream. Beyond the members GPEncryptedStringClass has, it adds IGPEnvelope and its SetCoords
 * method.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// new GPEnvelopeClass() creates the COM class under this CLSID; without a registration for it,
    /// construction throws a COMException.
    /// </summary>
    [Guid("01a9676b-e251-4a40-8544-5e5b65e2983c")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GPEnvelopeClass : GPEnvelope, ESRI.ArcGIS.Geodatabase.IGPValue, IGPEnvelope, ESRI.ArcGIS.esriSystem.IClone, ESRI.ArcGIS.esriSystem.IXMLSerialize, ESRI.ArcGIS.esriSystem.IPersistStream 
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPDataType get_DataType();

        /// <summary>
        /// IsEmpty's COM boolean result arrives as a managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEmpty();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Empty();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetAsText();

        /// <summary>
        /// SetAsText answers with an IGPMessage object while SetCoords returns nothing, so only the
        /// text path hands back a message to inspect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage SetAsText([MarshalAs(UnmanagedType.BStr), In()] string text);

        /// <summary>
        /// The four doubles pass by value in the order XMin, YMin, XMax, YMax, so SetCoords(0, 0,
        /// 10, 5) sends a box 10 wide and 5 high. Arguments bind by position only: SetCoords(0, 10,
        /// 5, 0) sends XMin 0, YMin 10, XMax 5, YMax 0, and nothing on the managed side reorders
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCoords([In()] double XMin, [In()] double YMin, [In()] double XMax, [In()] double YMax);

        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.IClone Clone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Assign([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone src);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEqual([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsIdentical([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);

        /// <summary>
        /// Serialize writes state into the XML data object and Deserialize reads it back from one;
        /// both calls pass it inbound only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Serialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deserialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        /// <summary>
        /// For a stream round trip under the IPersistStream contract, the writer records the CLSID
        /// from GetClassID and calls Save, and the reader creates an object of that CLSID and calls
        /// Load on the same stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm);

        /// <summary>
        /// A nonzero fClearDirty asks the object to clear its dirty state after writing; zero
        /// leaves it as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm, [In()] int fClearDirty);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
    }
}
