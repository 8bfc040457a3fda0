/*
 * Binds managed callers to COM interfaces for geoprocessing field maps, file types, functions and
 * their factory, binary job requests, layers, lines and linear units, each identified by the IID
 * in its Guid attribute. Every interface is IUnknown-based, so calls go through the vtable, and
 * the order of members in each declaration fixes which native slot each call reaches; reordering,
 * inserting or removing a member sends calls to the wrong method. Types pass between the
 * interfaces: IGPFieldMapping hands out and accepts IGPFieldMap objects, IGPFunctionFactory
 * returns IGPFunction objects of the type IGPFunctionTool.Function holds, and IGPLine takes and
 * returns IGPPoint values. MarshalAs attributes fix the native form of each argument and result,
 * such as BSTR strings, interface pointers, IUnknown pointers and VARIANTs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// Summary description for IGPFieldMap.
    /// </summary>
    [ComImport]
    [Guid("64DC7625-BB93-4CAD-BBCA-C4BF5E9F6807")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFieldMap
    {
        /// <summary>
        /// Slots are assigned in declaration order right after the three IUnknown methods, so this
        /// first member sets where every later member of IGPFieldMap lands.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// Table and Field cross as COM interface pointers, while startPos and endPos are passed by
        /// value as 32-bit integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddInputField([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IDETable Table,
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IField Field,
            [In] System.Int32 startPos,
            [In] System.Int32 endPos);
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT surfaces as an exception and the Int32 here
        /// is the native method's out-retval value; FieldName is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Int32 FindInputField([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IDETable Table,
            [In, MarshalAs(UnmanagedType.BStr)] System.String FieldName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveField([In] System.Int32 Index);
        /// <summary>
        /// GetField and GetTable take the same Int32 Index shape and return interface pointers,
        /// which the runtime wraps in callable wrappers before handing them back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IField GetField([In] System.Int32 Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IDETable GetTable([In] System.Int32 Index);
        /// <summary>
        /// Both positions come back through out parameters in a single call; SetTextPos below takes
        /// the same Index with the pair passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTextPos([In] System.Int32 Index, out System.Int32 Start, out System.Int32 end);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextPos([In] System.Int32 Index, [In] System.Int32 Start, [In] System.Int32 end);
    }


    /// <summary>
    /// Summary description for IGPFieldMapping.
    /// </summary>
    [ComImport]
    [Guid("7EE8D0E1-D24A-4FC5-9053-678AED37EA8D")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFieldMapping
    {
        /// <summary>
        /// DETables and Workspace are both passed as interface pointers; nothing is returned, so a
        /// failure shows only as an exception from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray DETables, 
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace Workspace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// An IGPFieldMap obtained here can be passed back through ReplaceFieldMap at an Index or
        /// through AddFieldMap, the two members that accept that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGPFieldMap GetFieldMap([In] System.Int32 Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceFieldMap([In] System.Int32 Index, [In, MarshalAs(UnmanagedType.Interface)] IGPFieldMap FieldMap);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFieldMap([In, MarshalAs(UnmanagedType.Interface)] IGPFieldMap FieldMap);
        /// <summary>
        /// FieldName is marshaled as a BSTR and the index comes back as the Int32 return value, the
        /// same shape as IGPFieldMap.FindInputField.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Int32 FindFieldMap([In, MarshalAs(UnmanagedType.BStr)] System.String FieldName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFieldMap([In] System.Int32 Index);
    }

    /// <summary>
    /// Summary description for IGPFileDomain.
    /// </summary>
    [ComImport]
    [Guid("137CBD70-2B0B-4549-AA65-B0490D774EA0")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFileDomain
    {
        /// <summary>
        /// AddType and DeleteType each take one BSTR string and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddType([In, MarshalAs(UnmanagedType.BStr)] System.String Type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteType([In, MarshalAs(UnmanagedType.BStr)] System.String Type);
        /// <summary>
        /// Takes an IGPValue and returns an IArray, both as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.esriSystem.IArray MakeList([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPValue pValue);
    }

    /// <summary>
    /// Summary description for IGPFileSupport.
    /// </summary>
    [ComImport]
    [Guid("59742448-EB0E-4830-9742-D4FD721D1971")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFileSupport
	{
		/// <summary>
		/// Read-only: only a getter is declared, so the interface offers no way to set this count.
		/// </summary>
		[DispId(1610678272)]
		int FileTypeCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// IndexerName gives this indexer the metadata name FileTypeExtension, with accessor
		/// get_FileTypeExtension; C# callers still write support[index], and the getter's vtable
		/// slot follows FileTypeCount's.
		/// </summary>
		[DispId(1610678273)]
		[IndexerName("FileTypeExtension")]
		string this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this getter and
        /// get_FileTypeImagePath are ordinary methods with accessor-style names, each taking an
        /// Int32 Index and returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][SpecialName][return: MarshalAs(UnmanagedType.BStr)]
        System.String get_FileTypeDescription([In] System.Int32 Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String get_FileTypeImagePath([In] System.Int32 Index);
	}

    /// <summary>
    /// Summary description for IGPFunction.
    /// </summary>
    [ComImport]
    [Guid("371DD95A-3B31-4BCB-8429-51C0B7D404EE")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFunction
    {
        /// <summary>
        /// With no MarshalAs, the Boolean result uses the default COM-interop form for bool, a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Boolean IsLicensed();
        /// <summary>
        /// The result is marshaled as a VARIANT, so the caller receives whatever it holds, such as
        /// a boxed value or a wrapped COM object, and null for an empty VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        System.Object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);
        /// <summary>
        /// updateValues has no MarshalAs, so it crosses as a VARIANT_BOOL; the IGPMessages result
        /// is an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IGPMessages Validate(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues,
            [In] System.Boolean updateValues, 
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);
        /// <summary>
        /// Execute returns nothing, so it can report only through the objects passed in, such as
        /// TrackCancel and message, or through an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Execute(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues, 
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel, 
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr,
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPMessages message);	
    }

    /// <summary>
    /// Summary description for IGPFunction2.
    /// </summary>
    [ComImport]
    [Guid("2CB3B43D-0077-449E-BB2D-EAF5C054B330")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFunction2 : IGPFunction
    {
        /// <summary>
        /// The runtime does not place inherited members in a derived COM interface's vtable, so
        /// IGPFunction's four methods are declared again below, and their position after these
        /// eight read-only properties fixes which slots they call.
        /// </summary>
        [DispId(1610678272)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610678273)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610678274)]
        ESRI.ArcGIS.esriSystem.IArray ParameterInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610678275)]
        ESRI.ArcGIS.esriSystem.UID DialogCLSID { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610678276)]
        ESRI.ArcGIS.esriSystem.IName FullName { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610678277)]
        string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610678278)]
        int HelpContext { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610678279)]
        string MetadataFile { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Redeclared from IGPFunction with the same signature; through IGPFunction2 it reaches a
        /// different slot than through IGPFunction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Boolean IsLicensed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        System.Object GetRenderer([In, MarshalAs(UnmanagedType.Interface)] IGPParameter pParam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IGPMessages Validate(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues,
            [In] System.Boolean updateValues, 
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Execute(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues, 
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel, 
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager envMgr,
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPMessages message);
        /// <summary>
        /// UpdateParameters and UpdateMessages sit after Execute; UpdateMessages receives an
        /// IGPMessages object, the same interface Validate returns and Execute receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateParameters(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues,
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager pEnvMgr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMessages(
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray paramvalues,
            [In, MarshalAs(UnmanagedType.Interface)] IGPEnvironmentManager pEnvMgr, 
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPMessages Messages);
    }

    /// <summary>
    /// Summary description for IGPFunctionFactory.
    /// </summary>
    [ComImport]
    [Guid("669E0215-B827-4130-9014-DF1A53C68805")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFunctionFactory
    {
        /// <summary>
        /// GetFunction returns an IGPFunction, the type IGPFunctionTool.Function accepts, and
        /// GetFunctionName returns an IGPName from the same kind of BSTR Name argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGPFunction GetFunction([In, MarshalAs(UnmanagedType.BStr)] System.String Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IGPName GetFunctionName([In, MarshalAs(UnmanagedType.BStr)] System.String Name);
        /// <summary>
        /// The names come back as a single IEnumGPName enumerator and the environments below as an
        /// IEnumGPEnvironment, both interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geodatabase.IEnumGPName GetFunctionNames();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumGPEnvironment GetFunctionEnvironments();
    }

    /// <summary>
    /// Summary description for IGPFunctionFactory2.
    /// </summary>
    [ComImport]
    [Guid("4276D696-3298-4BB2-8C2D-8E54BE477644")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFunctionFactory2
    {
        /// <summary>
        /// IGPFunctionFactory2 does not derive from IGPFunctionFactory, so reaching
        /// ReleaseInternals takes a separate cast, which the runtime turns into a QueryInterface
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseInternals();	
    }

    /// <summary>
    /// Summary description for IGPFunctionTool.
    /// </summary>
    [ComImport]
    [Guid("A2596611-BD07-49A3-8E62-1DB89C8A30AF")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPFunctionTool
    {
        /// <summary>
        /// Get and set both pass an IGPFunction interface pointer; the setter's param In attribute
        /// marks the value as input only.
        /// </summary>
        [DispId(1610678272)]
        IGPFunction Function { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]set; }
    }

    /// <summary>
    /// Summary description for IGPJobServerExe.
    /// </summary>
    [ComImport]
    [Guid("54220DE4-3782-4D8A-B231-9BD7BC61B802")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPJobServerExe
    {
        /// <summary>
        /// The request and the returned bytes cross as SAFEARRAYs, the default array form for COM
        /// interop, and pTrackCancel as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] HandleBinaryRequest([In] ref byte[] request,  
            [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel pTrackCancel);
    }

    /// <summary>
    /// Summary description for IGPLayerDescription.
    /// </summary>
    [ComImport]
    [Guid("36C58BCC-44B2-443F-80DB-A6BE31F31E41")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPLayerDescription
    {
        /// <summary>
        /// Unlike IGPFunction.GetRenderer, which returns a VARIANT, this returns a bare IUnknown
        /// pointer, the same form MakeLayer's pRenderer argument takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        System.Object GetRenderer();
    }

    /// <summary>
    /// Summary description for IGPLayerSupport.
    /// </summary>
    [ComImport]
    [Guid("9029AAC3-EBD3-4FA9-A9F8-8153775C870C")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPLayerSupport
    {
        /// <summary>
        /// MakeGPLayer goes from ILayer to IGPLayer, and MakeLayer from an IGPValue, a BSTR Name
        /// and an IUnknown renderer back to ILayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.DataSourcesFile.IGPLayer MakeGPLayer([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.ILayer pLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Carto.ILayer MakeLayer([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPValue pValue, 
            [In, MarshalAs(UnmanagedType.BStr)] System.String Name, 
            [In, MarshalAs(UnmanagedType.IUnknown)] System.Object pRenderer);
    }

    /// <summary>
    /// Summary description for IGPLine.
    /// </summary>
    [ComImport]
    [Guid("16880BE0-EC1E-46BD-9F87-82D1FCBD6009")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPLine
    {
        /// <summary>
        /// Points cross as IGPPoint interface pointers in GetPoint and AddPoint, while GetCoords
        /// and AddCoords use raw X and Y doubles instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGPPoint GetPoint([In] System.Int32 Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In, MarshalAs(UnmanagedType.Interface)] IGPPoint Point);
        /// <summary>
        /// X and Y are both written through out parameters for the given Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCoords([In] System.Int32 Index, out System.Double X, out System.Double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCoords([In] System.Double X, [In] System.Double Y);
    }

    /// <summary>
    /// Summary description for IGPLinearUnit.
    /// </summary>
    [ComImport]
    [Guid("0EE02101-1597-473C-B77D-1EDFD547ACE5")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPLinearUnit
    {
        /// <summary>
        /// Units is passed by value and the Double result is the native method's out-retval value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Double ConvertValue([In] ESRI.ArcGIS.esriSystem.esriUnits Units);
    }

    /// <summary>
    /// Summary description for IGPLinearUnit2.
    /// </summary>
    [ComImport]
    [Guid("ACAF2C1B-97CB-45F5-99B1-3F0B0A7216E2")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IGPLinearUnit2
    {
        /// <summary>
        /// IGPLinearUnit2 stands apart from IGPLinearUnit, so callers cast to it separately; Units
        /// is passed by value as in ConvertValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultUnits([In] ESRI.ArcGIS.esriSystem.esriUnits Units);
    }
}
