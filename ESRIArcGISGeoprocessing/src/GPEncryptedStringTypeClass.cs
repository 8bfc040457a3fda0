/*
 * Exposes a COM object implementing IGPDataType to managed code; each extern method is forwarded
 * by the runtime to the instance created from the Guid below. Its members describe the type
 * through names, help, metadata and the CLSID of a control, build values from text through
 * CreateValue, check a candidate type or value through the two Validate methods, and copy or
 * compare through IClone. CreateValue and ValidateValue work with IGPValue, the interface
 * GPEncryptedStringClass implements, so the two classes meet there.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// new GPEncryptedStringTypeClass() creates the COM class under this CLSID and throws a
    /// COMException when that class is not registered.
    /// </summary>
    [Guid("73c211e5-05ce-4fe9-9e97-e3be55eec797")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GPEncryptedStringTypeClass : GPEncryptedStringType, ESRI.ArcGIS.Geodatabase.IGPDataType, IGPStringType, ESRI.ArcGIS.esriSystem.IClone 
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_DisplayName();

        /// <summary>
        /// The control identifier arrives as a UID object, not a System.Guid, so callers read it
        /// through that object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.UID get_ControlCLSID();

        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.esriSystem.IName get_FullName();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        /// <summary>
        /// HelpContext is a plain int that pairs with the file from get_HelpFile; it is the only
        /// getter here needing no BSTR or interface marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContext();

        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_MetadataFile();

        /// <summary>
        /// CreateValue turns text into an IGPValue; a null text crosses as a null BSTR, and the new
        /// value's type is only IGPValue until cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPValue CreateValue([MarshalAs(UnmanagedType.BStr), In()] string text);

        /// <summary>
        /// Both Validate methods report their result as an IGPMessage object rather than a bool, so
        /// callers read the message to learn the verdict.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage ValidateDataType([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPDataType Type);

        /// <summary>
        /// ValidateValue receives the value and a domain together, both marshaled inbound only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IGPMessage ValidateValue([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPValue Value, [MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IGPDomain Domain);

        /// <summary>
        /// These IClone members share their signatures with those on GPEncryptedStringClass, so
        /// code written against IClone handles types and values alike.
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
    }
}
