/*
 * Wraps a COM object implementing IGPEnvironment, with copying and comparison through IClone and
 * persistence through both IPersistStream and IXMLSerialize. Unlike the value classes it has no
 * IsEmpty or text methods; its only member outside IClone, IPersistStream and IXMLSerialize is
 * AddDependency, which passes a name string to the COM object. Every method is an extern call
 * forwarded to the instance created from the Guid below.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// new GPEnvironmentClass() creates the COM class under this CLSID and throws a COMException if
    /// no such class is registered.
    /// </summary>
    [Guid("a422768b-9961-47c5-b42b-d6cc69a805c9")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GPEnvironmentClass : GPEnvironment, ESRI.ArcGIS.esriSystem.IClone, IGPEnvironment, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.IXMLSerialize 
    {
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
        /// Name crosses as a BSTR, with null sent as a null BSTR, and the call returns no value to
        /// inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddDependency([MarshalAs(UnmanagedType.BStr), In()] string Name);

        /// <summary>
        /// Under the IPersistStream contract, the CLSID reported here is what a reader uses to
        /// create the object before calling Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL held in an int: nonzero clears the dirty state after writing,
        /// zero keeps it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IStream pstm, [In()] int fClearDirty);

        /// <summary>
        /// GetSizeMax reports the most bytes Save may write, so a caller can size the stream before
        /// saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Serialize and Deserialize carry the same state through an XML data object, as an
        /// alternative to the binary stream path above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Serialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deserialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);
    }
}
