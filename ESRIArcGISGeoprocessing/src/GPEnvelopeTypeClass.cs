/*
 * Exposes a COM object implementing IGPDataType and IGPEnvelopeType, forwarding each extern method
 * through the runtime to the instance created from the Guid below. Its getters describe the type
 * by name, display name, control CLSID, full name, help and metadata, CreateValue turns text into
 * a value, and two Validate methods check a candidate data type or a value against a domain. The
 * value side meets GPEnvelopeClass at IGPValue, and copying and comparison run through IClone.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// new GPEnvelopeTypeClass() creates the COM class under this CLSID and throws a COMException
    /// when it is not registered.
    /// </summary>
    [Guid("537ce430-2f16-4e6b-862e-72304f451499")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GPEnvelopeTypeClass : GPEnvelopeType, ESRI.ArcGIS.Geodatabase.IGPDataType, IGPEnvelopeType, ESRI.ArcGIS.esriSystem.IClone 
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_DisplayName();

        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.UID get_ControlCLSID();

        /// <summary>
        /// The full name arrives as an IName interface pointer wrapped for managed use, unlike the
        /// BSTR-backed Name and DisplayName getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.IName get_FullName();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContext();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_MetadataFile();

        /// <summary>
        /// CreateValue takes the text as a BSTR and returns an IGPValue; a caller wanting SetCoords
        /// must cast the result to IGPEnvelope, which GPEnvelopeClass implements.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPValue CreateValue([MarshalAs(UnmanagedType.BStr), In()] string text);

        /// <summary>
        /// ValidateDataType compares a candidate IGPDataType and returns the verdict as an
        /// IGPMessage object, not a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage ValidateDataType([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPDataType Type);

        /// <summary>
        /// ValidateValue takes both a value and a domain, each marshaled inbound only, and also
        /// answers with an IGPMessage object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage ValidateValue([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPValue Value, [MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPDomain Domain);

        /// <summary>
        /// Clone returns the copy typed as IClone, so reaching the data type members needs a cast
        /// to IGPDataType.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.IClone Clone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Assign([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone src);

        /// <summary>
        /// IsEqual and IsIdentical both return a COM boolean as a managed bool; which comparison
        /// each applies is decided inside COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEqual([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsIdentical([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.esriSystem.IClone other);
    }
}
