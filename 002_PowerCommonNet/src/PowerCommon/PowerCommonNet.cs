/*
 * Declares managed views of native COM interfaces for parameters, parameter groups, a data storage
 * session and record and adapter enumerators, so .NET code can call an unmanaged component through
 * runtime callable wrappers. Each interface is bound by its GUID. Because nearly all derive only
 * from IUnknown, calls go through vtable slots in declaration order rather than through the DispId
 * attributes. Objects reach managed code as interface pointers returned by other members:
 * IPowerObject.DataStorage returns the storage, IParameterGroup.Parameters returns a parameter
 * collection, and the collection lookups return single items. No member carries PreserveSig, so
 * each native method returns an HRESULT, a failing code becomes a managed exception, and the C#
 * return value is the native out-value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PowerCommon
{
    /// <summary>
    /// The vtable order of an IUnknown interface follows the order its members are declared here,
    /// not their DispIds. Moving, adding or removing a member shifts every later slot, so the wrong
    /// native method would be called.
    /// </summary>
    [ComImport]
    [Guid("EDBC2BBA-19AE-4C91-B853-1CE75E3D3819")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameter
    {
        /// <summary>
        /// Each read-write property takes two slots, getter then setter, as written. Counting from
        /// slot 3, after QueryInterface, AddRef and Release, Order's getter is slot 3 and its
        /// setter slot 4, and Status takes slots 5 and 6.
        /// </summary>
        [DispId(5)]
        int Order { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        [DispId(6)]
        int Status { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

        [DispId(7)]
        TValueType ValueType { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        TParamType ParamType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        /// <summary>
        /// Measures is read-only, so it adds one slot. Adding a setter here would push IsLocked and
        /// every later accessor down by one slot.
        /// </summary>
        [DispId(9)]
        IMeasures Measures { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// In a COM interop interface, bool is marshaled by default as VARIANT_BOOL, a 16-bit value
        /// in which true is -1, not as a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(1)]
        bool IsLocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        double MulKoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        int Identifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
    }
    /// <summary>
    /// A managed interface that inherits a COM interface does not inherit its vtable slots. Every
    /// IParameter member is therefore repeated here with new, in the same order, to rebuild the
    /// native layout in which the base slots come first.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("28793E22-25ED-4EA5-8B95-B7658F75011F")]
    public interface IParameter2 : IParameter
    {
        [DispId(5)]
        new int Order { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        [DispId(6)]
        new int Status { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

        [DispId(7)]
        new TValueType ValueType { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        new TParamType ParamType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        [DispId(9)]
        new IMeasures Measures { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        new bool IsLocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        new double MulKoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        new int Identifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// OverloadValue is the only member added here. The 15 repeated accessor slots follow the
        /// three IUnknown slots, so its getter lands at slot 18 and its setter at slot 19, and it
        /// must stay after Identifier.
        /// </summary>
        [DispId(201)]
        double OverloadValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [param: In] set; }
    }

    /// <summary>
    /// Info, IsLocked, Order and Identifier carry different DispIds from the same-named IParameter
    /// properties, but for IUnknown calls only their position in this list decides which native
    /// method runs.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("03D3A852-5302-4997-81A9-7D7A38C93596")]
    public interface IParameterGroup
    {
        /// <summary>
        /// BStr marshaling passes the string as a BSTR. The getter's returned BSTR is converted to
        /// a managed string and freed by the marshaler.
        /// </summary>
        [DispId(5)]
        string Info { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        IParameters Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// GetDatabase is declared between Parameters and IsLocked, so its single slot sits between
        /// those accessors even though its DispId is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupDatabase GetDatabase([In] int aDatabaseType);

        [DispId(2)]
        bool IsLocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        int Order { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        [DispId(4)]
        int Identifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct on an object parameter passes it as a VARIANT, so the record block
        /// can be any value the VARIANT marshaler accepts, such as a boxed number, a string or an
        /// array sent as a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void AddRecord([In, MarshalAs(UnmanagedType.Struct)] object ARecordBlock);

        /// <summary>
        /// This method has no out-value, so the call reports only through its HRESULT and throws if
        /// that code is a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void DropRecords([In] double ClearToDate, [In] int AStopEvent);
    }
    /// <summary>
    /// Lookups by index, by ID and by identifier are separate methods with separate slots, so a
    /// caller must choose the one that matches the kind of int key it holds.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DD486BD2-C7A3-4309-8534-EA9C9AE03603")]
    public interface IParameterGroups
    {
        [DispId(4)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterGroup CreateParameterGroupByID([In] int aID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterGroup ByIndex([In] int aIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterGroup ByID([In] int aID);

        /// <summary>
        /// CreateParameterGroup comes after the four members above it in the vtable despite its
        /// DispId of 1, so reordering by DispId would bind it to the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterGroup CreateParameterGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterGroup ByIdentifier([In] int aIdentifier);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("43B5196C-03FD-46B6-AA0A-EF55C69305AB")]
    public interface IParameters
    {
        [DispId(4)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        /// <summary>
        /// CreateParameter takes no arguments and returns an IParameter pointer, whose properties
        /// are then read or written through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter CreateParameter();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter ByIndex([In] int aIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter ByID([In] int aID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter ByIdentifier([In] int aIdentifier);
    }

    /// <summary>
    /// Update and Drop each return their bool as the native out-value. A false result therefore
    /// arrives without an exception, while a failing HRESULT throws instead.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E5DB6DBA-6996-4929-8612-6364A553B2E5")]
    public interface IPowerDataObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        bool Update();

        [DispId(42)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(43)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        bool Drop();
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AA3FF8C1-7A1E-4322-91E3-9E6C5E6943D7")]
    public interface IPowerDataStorage
    {
        [DispId(1)]
        IDevices Devices { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        ILog Log { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// All three arguments go across as BSTRs, and the TLogONResult value returned is the
        /// native out-value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        TLogONResult LogON([MarshalAs(UnmanagedType.BStr), In] string aUserName, [MarshalAs(UnmanagedType.BStr), In] string aPassword, [MarshalAs(UnmanagedType.BStr), In] string aSettings);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool LogOFF();

        [DispId(5)]
        string ConfigActiveX { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool Refresh();

        [DispId(7)]
        IUsers Users { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        IUser ActiveUser { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        bool Connected { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        [DispId(10)]
        string LogActiveX { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(11)]
        int DataModule { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        IJobs Jobs { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void FlushBuffers();
    }

    /// <summary>
    /// Refresh is declared first, so it takes slot 3 and the DataStorage getter takes slot 4,
    /// regardless of their DispIds 40 and 1.
    /// </summary>
    [ComImport]
    [Guid("137187E5-424D-4CB5-948A-3DC15111540A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPowerObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        bool Refresh();

        [DispId(1)]
        IPowerDataStorage DataStorage { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// With no InterfaceType attribute, a ComImport interface defaults to dual. Its vtable
    /// therefore begins after the seven IUnknown and IDispatch methods, and the Settings getter and
    /// setter take slots 7 and 8.
    /// </summary>
    [ComImport]
    [Guid("DC175C94-B5A2-4A64-BD4F-A0A4DC85BCC1")]
    public interface IPowerStorageActiveX
    {
        [DispId(1)]
        string Settings { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
    [ComImport]
    [Guid("607D67A5-C5F8-42E2-AD04-65D16680E630")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQueueInfo
    {
        [DispId(1)]
        int PendingItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1E3EB589-698C-4B0C-A8A6-2F598AF08BC6")]
    public interface IRecordEnumerator
    {
        /// <summary>
        /// Count's getter comes first, so it occupies slot 3, ahead of the indexed getter.
        /// </summary>
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// C# cannot declare indexed properties, so the indexed getter is written as a get_ method
        /// marked SpecialName. Its value comes back as a VARIANT converted to object, so the caller
        /// must check the runtime type, for example an array from a SAFEARRAY or a boxed scalar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_RecordValuesByIdx([In] int aIndex);
    }
    [ComImport]
    [Guid("A8ED7C8D-FCBF-4D4E-B350-FF0417F3DB35")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplAdaptersEnumerator
    {
        [DispId(201)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both indexed getters take an int index and are written as SpecialName get_ methods for
        /// the same reason as in IRecordEnumerator. They occupy the slots after Count's getter, in
        /// the order shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int aIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        int get_LogicalID([In] int aIndex);

        /// <summary>
        /// DeviceID takes no index and is read-only, so it uses a single slot after the two indexed
        /// getters.
        /// </summary>
        [DispId(101)]
        int DeviceID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
