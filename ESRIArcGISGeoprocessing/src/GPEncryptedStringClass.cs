/*
 * Gives managed code a handle on a COM object that holds a geoprocessing value. Creating the class
 * asks COM for the CLSID below, and no method has a managed body, so every call is forwarded by
 * the runtime to that COM instance, where all state lives. The members cover the value and its
 * text form, copying and comparison, XML persistence and binary stream persistence, and they need
 * no fixed order of calls on the managed side.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// new GPEncryptedStringClass() makes the runtime create the COM class registered under this
    /// CLSID; if none is registered, construction throws a COMException instead of returning an
    /// object.
    /// </summary>
    [Guid("b76cd4db-843b-4723-b174-a0833095f866")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GPEncryptedStringClass : GPEncryptedString, ESRI.ArcGIS.Geodatabase.IGPValue, ESRI.ArcGIS.esriSystem.IClone, ESRI.ArcGIS.esriSystem.IXMLSerialize, ESRI.ArcGIS.esriSystem.IPersistStream 
    {
        /// <summary>
        /// The returned IGPDataType pointer is wrapped for managed use; GPEncryptedStringTypeClass
        /// implements that interface, but which object comes back is decided inside COM.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPDataType get_DataType();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEmpty();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Empty();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetAsText();

        /// <summary>
        /// The outcome of setting text comes back as an IGPMessage object rather than a flag, and a
        /// null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage SetAsText([MarshalAs(UnmanagedType.BStr), In()] string text);

        /// <summary>
        /// Clone returns the copy typed only as IClone, so using it as a value needs a cast to a
        /// value interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.IClone Clone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Assign([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone src);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEqual([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsIdentical([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Serialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deserialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int: under the IPersistStream contract, nonzero
        /// asks the object to clear its dirty state after writing and zero leaves it unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm, [In()] int fClearDirty);

        /// <summary>
        /// Under the IPersistStream contract, this reports the most bytes Save may write, so a
        /// caller can size a stream first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
    }
}
