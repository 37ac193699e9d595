/*
 * Declares .NET bindings for a COM settings object, along with the integer enums and one-field
 * structs passed across that boundary. The runtime forwards calls on BSettingsClass to the COM
 * object named by its class GUID, so its methods have no managed bodies. The COM side reads the
 * enum values as plain integers, so changing a number changes what is sent.
 */
namespace BackupClientEngineControlLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

/// <summary>
/// With ComImport and FCanCreate, creating an instance creates the COM object. With
/// ClassInterfaceType.None, callers reach it through the interfaces it implements.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[Guid("D010FAC3-8FF9-11D5-A1EF-00A0CC770725")]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class BSettingsClass : ISettings, BSettings
{
    /// <summary>
    /// Each string goes across as a null-terminated UTF-16 pointer. The DispId is the member number
    /// used when the object is called through IDispatch.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_SaveScript([In, MarshalAs(UnmanagedType.LPWStr)] string pScriptName);
    
    [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_LoadScript([In, MarshalAs(UnmanagedType.LPWStr)] string pScriptName);
    
    [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_Select([In, MarshalAs(UnmanagedType.LPWStr)] string pObjectName);
    
    [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_Deselect([In, MarshalAs(UnmanagedType.LPWStr)] string pObjectName);
    
    [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_WriteFilter([In] ref NS_FILTER pFilter);
    
    /// <summary>
    /// The COM object fills the out filter.
    /// </summary>
    [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Settings_ReadFilter(out NS_FILTER pFilter);
}

public enum BackupType : int
{
    Full = 0,
    Incremental = 1,
    Differential = 2,
    Snapshot = 3,
}

public enum BackupWriteMode : int
{
    Append = 0,
    Overwrite = 1,
    CreateNew = 2,
}

/// <summary>
/// With Pack=1, the struct is exactly its single byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct Byte
{
    public byte value;
}

public enum CompressionMode : int
{
    NoCompression = 0,
    Compression = 1,
}

public enum CopyType : int
{
    Normal = 0,
    Mirror = 1,
    Sync = 2,
}

public enum DeviceMode : int
{
    /// <summary>
    /// The declaration order differs from the numbers, and only the numbers reach the COM side.
    /// </summary>
    DeviceCopyTo = 25,
    DeviceCopyFrom = 24,
    DeviceRecover = 20,
    DeviceVerify = 21,
    DeviceAppend = 22,
    DeviceOverwrite = 23,
}

[StructLayout(LayoutKind.Sequential, Pack=4)]
public struct Dword
{
    public uint value;
}

public enum EjectMode : int
{
    NoEject = 0,
    EjectMediaAfterCompletion = 1,
}

public enum EncryptionMode : int
{
    NoEncryption = 0,
    Encryption = 1,
}

public enum EraseMode : int
{
    EraseDefault = 0,
    /// <summary>
    /// EraseQuick is 1 and EraseFull is 2, whatever order they are listed in.
    /// </summary>
    EraseFull = 2,
    EraseQuick = 1,
}
}
