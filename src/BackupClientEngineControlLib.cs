/*
 * Declares managed mirrors of a COM dual interface and the native data records it and related
 * calls exchange, so .NET code can call the native side through interop. ISettings, also exposed
 * as BSettings, is the only callable interface here: it saves and loads named scripts, selects and
 * deselects objects by name, and writes or reads one NS_FILTER. The NS_ structs are copied field
 * by field to and from native memory, with text held in fixed-size ushort buffers and counts kept
 * beside fixed-size arrays. The single-field hHandle structs and the enums supply typed values for
 * those records, and their numbers and layouts must match the native side exactly.
 */
namespace BackupClientEngineControlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Because the interface is dual, clients can bind through the vtable or through IDispatch,
    /// where the DispId values below identify members. The declaration order of the methods sets
    /// the vtable slots, so reordering or inserting members breaks calls. None of the methods set
    /// PreserveSig, so a failed HRESULT from the native side is raised as a COMException, and the
    /// void return carries nothing.
    /// </summary>
    [Guid("4917A962-E1B1-4450-81AE-E2FA0AE9EE89"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ISettings
    {
        /// <summary>
        /// The script name is passed as a pointer to a zero-terminated UTF-16 copy of the managed
        /// string, in one direction only, so the native side cannot hand a changed name back.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_SaveScript([MarshalAs(UnmanagedType.LPWStr), In] string pScriptName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_LoadScript([MarshalAs(UnmanagedType.LPWStr), In] string pScriptName);
        /// <summary>
        /// DispIds jump from 2 to 11 and from 12 to 14, so late-bound callers must use these exact
        /// numbers rather than positions.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_Select([MarshalAs(UnmanagedType.LPWStr), In] string pObjectName);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_Deselect([MarshalAs(UnmanagedType.LPWStr), In] string pObjectName);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_WriteFilter([In] ref NS_FILTER pFilter);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Settings_ReadFilter(out NS_FILTER pFilter);
    }

    /// <summary>
    /// BSettings shares ISettings' GUID and adds no members; its CoClass attribute makes new
    /// BSettings() create a BSettingsClass object and return it typed as this interface.
    /// </summary>
    [Guid("4917A962-E1B1-4450-81AE-E2FA0AE9EE89"), CoClass(typeof(BSettingsClass)), ComImport]
    public interface BSettings : ISettings
    {
    }

    /// <summary>
    /// Wraps a single 32-bit value in its own type, so at compile time it cannot be mixed up with
    /// SdsFind or SdsStore, which share its layout; it is embedded in NS_ADDDEVICE and NS_DEVICE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct Instance
    {
        public uint hHandle;
    }

    /// <summary>
    /// The values are sent as plain integers and must match the native numbers. No member has the
    /// value 1, so casting 1 yields an unnamed value.
    /// </summary>
    public enum LogMode
    {
        None = 0,
        Summary = 2,
        Detail = 3
    }

    /// <summary>
    /// Members take implicit values 0 to 3 in declaration order, so inserting or reordering members
    /// changes what the native side receives.
    /// </summary>
    public enum LogNotification
    {
        NotifyIfMessagesErrorsOrWarnings,
        NotifyIfErrorsOrWarnings,
        NotifyIfErrors,
        NotifyAlways
    }

    /// <summary>
    /// The name buffer holds 64 UTF-16 code units as ushort values rather than a string, so callers
    /// convert characters in and out themselves.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_ADDDEVICE
    {
        public Instance hSDD;
        public uint mediaType;
        public uint subtype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] name;
    }

    /// <summary>
    /// type is always marshaled as 32 inline entries whatever numTypes holds, and it must have
    /// exactly 32 elements when sent.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_ADDDEVICES
    {
        public int numTypes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public NS_ADDDEVICE[] type;
    }

    /// <summary>
    /// Pack=8 lets the long and double fields reach 8-byte alignment, which shifts offsets. hSDD
    /// takes bytes 0 to 3, the 20-byte SdsId 4 to 23, classId 24 to 55, flags, devtype and subtype
    /// 56 to 67, name 68 to 267 and caps 268 to 547, so 4 padding bytes put totspace at 552.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_DEVICE
    {
        public Instance hSDD;
        public SdsId deviceId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public ushort[] classId;
        public uint flags;
        public int devtype;
        public int subtype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=70)]
        public int[] caps;
        public long totspace;
        public long freespace;
        public int burnproof;
        /// <summary>
        /// maxspeed is a double and dwMaxSpeed an unsigned int; they occupy separate slots and
        /// neither is derived from the other here.
        /// </summary>
        public double maxspeed;
        public uint dwMaxSpeed;
        public int bIsDVDspeed;
        public int id;
        public int lun;
        public int bus;
        public int slots;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public ushort[] volume;
        public uint serial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] filesys;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] model;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] manuf;
    }

    /// <summary>
    /// Each of the 32 NS_DEVICE entries is copied inline, so one marshal of this struct moves every
    /// slot even when numDevices is small.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_DEVICES
    {
        public int numDevices;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public NS_DEVICE[] device;
    }

    /// <summary>
    /// data is a raw 4096-byte block carried alongside a version number; nothing here interprets
    /// it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_DEVICE_DATA
    {
        public uint version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public byte[] data;
    }

    /// <summary>
    /// Under Pack=8, each int Enable field that is followed by a long gets 4 padding bytes. The
    /// three text buffers take 128, 512 and 8192 bytes, so IconId and MinimumSizeEnable sit at 8832
    /// and 8836 and MinimumSize at 8840. MaximumSizeEnable then sits at 8848, which pushes
    /// MaximumSize to 8856.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_FILTER
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] Description;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] path;
        public int IconId;
        /// <summary>
        /// Each limit has its own int Enable field, so the limit value and its enable setting are
        /// stored separately and both must be set.
        /// </summary>
        public int MinimumSizeEnable;
        public long MinimumSize;
        public int MaximumSizeEnable;
        public long MaximumSize;
        public int CreateDateMinimumEnable;
        public long CreateDateMinimum;
        public int CreateDateMaximumEnable;
        public long CreateDateMaximum;
        public int AccessDateMinimumEnable;
        public long AccessDateMinimum;
        public int AccessDateMaximumEnable;
        public long AccessDateMaximum;
        public int ModifyDateMinimumEnable;
        public long ModifyDateMinimum;
        public int ModifyDateMaximumEnable;
        public long ModifyDateMaximum;
        /// <summary>
        /// IncludeMask and ExcludeMask each hold 512 ushort code units, twice the size of the
        /// Description buffer.
        /// </summary>
        public int IncludeMaskEnable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] IncludeMask;
        public int ExcludeMaskEnable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] ExcludeMask;
        public int RequiredAttributesEnable;
        public uint RequiredAttributes;
        public int ExcludeAttributesEnable;
        public uint ExcludeAttributes;
    }

    /// <summary>
    /// With only 32-bit and 16-bit fields, Pack=4 adds no padding here; scriptPath holds 4096
    /// ushort code units.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_JOBINFO
    {
        public int jobId;
        public int schId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] scriptPath;
        public int removeOnComplete;
    }

    /// <summary>
    /// The two ints and the 40-unit and 100-unit buffers end at byte 288, which is already
    /// 8-aligned, so files_selected needs no padding. The 4096-unit filename buffer likewise ends
    /// at 8528, so filesize needs none either.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_JOBSTATUS
    {
        public int jobType;
        public int state;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=40)]
        public ushort[] task;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] status;
        public long files_selected;
        public long files_finished;
        public long files_processed;
        public long bytes_selected;
        public long bytes_finished;
        public long bytes_processed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] filename;
        public long filesize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] device;
        public uint transferRate;
        public int elapsedTime;
        public int estimatedRemaining;
        public long estimatedCompletion;
    }

    /// <summary>
    /// The error, warning and info counts are ints while the file and byte totals are longs.
    /// hasLogFile is an int, so bool marshaling rules do not apply to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_LOG_INFO
    {
        public int logId;
        public int jobType;
        public int numErrors;
        public int numWarnings;
        public int numInfo;
        public long files_finished;
        public long bytes_finished;
        public long files_selected;
        public long bytes_selected;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] logDescription;
        public int hasLogFile;
    }

    /// <summary>
    /// Under Pack=8, 4 padding bytes after version move creationTime from offset 4 to 8. bFull is a
    /// single byte, followed by 3 padding bytes before iSequence.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_MEDIAINFO
    {
        public int version;
        public long creationTime;
        public int volID;
        public int bIsDeviceValid;
        public int bIsDeviceBound;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public ushort[] deviceClassId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] deviceName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] deviceUnit;
        public SdsId deviceId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] mediaName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public ushort[] mediaExt;
        public byte bFull;
        public int iSequence;
        public int iMediaType;
        public int iMediaFormat;
        public int iTotalBackupSets;
        public int iTotalWrites;
    }

    /// <summary>
    /// isContainer is one byte, and because ushort aligns to 2, one padding byte puts name at
    /// offset 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_OBJECTINFO
    {
        public byte isContainer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] path;
        public uint attrib;
        public long modifyTime;
        public int numberVersions;
        public long version;
        public long position;
        public long size;
    }

    /// <summary>
    /// Every field that is not a Dword is a fixed ushort buffer of 16 to 512 units, so each one
    /// must be filled to its exact length before the struct is sent.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_OEM_INFO
    {
        public Dword oemId;
        public Dword oemBuildNumber;
        public Dword oemMajorVersion;
        public Dword oemMinorVersion;
        public Dword oemMajorService;
        public Dword oemMinorService;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public ushort[] oemProductPrefix;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] oemCompanyShortName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] oemCompanyFullName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] oemCompanyDir;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] oemProductName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] oemProductDir;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemGuiName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemServiceName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemTrayName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public ushort[] oemScriptExt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] oemBackupFileExt;
        public Dword oemEvalTimeout;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public ushort[] oemDefaultEvalKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] oemSupportInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] oemCopyrightInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemVirusDefFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemVirusMacFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public ushort[] oemVirusDllFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] oemVirusWebPath;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] companyURL;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webContactSupport;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webCustomerCenter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webPurchase;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webProductInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webRegister;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public ushort[] webUpdates;
        public Dword oemPlatMask;
        public Dword oemLngMask;
        public Dword oemOptions;
    }

    /// <summary>
    /// The five trailing single-byte fields end at byte 293, and Pack=4 rounds the struct size up
    /// to 296.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_OS_INFO
    {
        public uint osMajor;
        public uint osMinor;
        public uint osBuildNumber;
        public uint osPlatformId;
        public uint osServicePackMajor;
        public uint osServicePackMinor;
        public uint osSuiteMask;
        public uint osProductType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] osServicePack;
        public byte bIsWow64;
        public byte bIsWorkstation;
        public byte bIsServer;
        public byte bIsVista;
        public byte bIsDRCompliant;
    }

    /// <summary>
    /// regGuid follows a 4-byte int, and because Guid aligns to 4, it sits at offset 4 with no
    /// padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_REG_INFO
    {
        public int regHasRegistered;
        public Guid regGuid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] regAccountName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] regAccountPassword;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] regName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] regOrganization;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public ushort[] regEmail;
        /// <summary>
        /// regOEMId and regSerialNumber are 16-element int arrays rather than text buffers, unlike
        /// the ushort fields around them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public int[] regOEMId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public int[] regSerialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x400)]
        public ushort[] regProductName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x400)]
        public ushort[] regKeyCode;
        public int regIsEval;
        public int regSendProductUpdatesAndOffers;
        public int regDemoDaysLeft;
        public int regHasStartedTrial;
        public long regStartTrialDate;
        public int licFlags;
        /// <summary>
        /// licType and licValue are 128-element int arrays declared side by side; nothing here
        /// links their entries.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public int[] licType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public int[] licValue;
    }

    /// <summary>
    /// dayOfWeekMask is an array of 7 ints rather than a single int, so all 7 elements must be
    /// supplied when sending.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_SCHEDULE
    {
        public int id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1000)]
        public ushort[] scriptPath;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] schName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] runAs;
        /// <summary>
        /// id and the 4096-, 100- and 100-unit buffers end at byte 8596, so Pack=8 inserts 4
        /// padding bytes and startTime lands at 8600.
        /// </summary>
        public long startTime;
        public int schMode;
        public int schFlags;
        public int intervalMinutes;
        public int intervalSeconds;
        public int intervalHours;
        public int intervalDays;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
        public int[] dayOfWeekMask;
        public int intervalWeeks;
        public int intervalMonths;
        public int dayNumber;
        public int schStatus;
        public long lastrun;
        public int lastStatus;
        public int lastLogId;
        public int totalMissed;
        public int timeoutSecTicks;
    }

    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct NS_SESSIONINFO
    {
        public int version;
        public long creationTime;
        public int volID;
        public int setID;
        public int StartingSeq;
        public int EndingSeq;
        public int BackupSetNumber;
        /// <summary>
        /// BackupSetName, strBkpDate and strBkpType take 200, 30 and 22 bytes from offset 36,
        /// ending at 288, so iRotSch needs no padding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public ushort[] BackupSetName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=15)]
        public ushort[] strBkpDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=11)]
        public ushort[] strBkpType;
        public int iRotSch;
        public int iSeqNo;
        public int SetNumber;
        public int iPartialRecInd;
        public int iRemovableMediaInd;
        public int iMaxSeqNo;
        public int iStatusInd;
        public int iActivity;
        /// <summary>
        /// bEncrypted at 320 is padded by 3 bytes to put iVolumesSpanned at 324, after which
        /// iTotalFiles lands on 328 without padding. bDRBackup at 344 is followed by 3 padding
        /// bytes before MediaMap.
        /// </summary>
        public byte bEncrypted;
        public int iVolumesSpanned;
        public long iTotalFiles;
        public long iTotalBytes;
        public byte bDRBackup;
        /// <summary>
        /// MediaMap marshals 500 ints inline, 2000 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=500)]
        public int[] MediaMap;
    }

    /// <summary>
    /// Three ints with no padding; the whole struct is 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct NS_STATUS
    {
        public int jobInProgress;
        public int jobSuspended;
        public int queueCount;
    }

    public enum OpenFileMode
    {
        NoVSS,
        UseVSS
    }

    /// <summary>
    /// Values 0 to 2, in declaration order, are what the native side receives.
    /// </summary>
    public enum OverwriteMode
    {
        NoOverwrite,
        OverwriteOlderTarget,
        OverwriteAlways
    }

    public enum RestoreFinalizeDatabase
    {
        MoreDataToRestore,
        FinalizeDatabaseRestore
    }

    public enum RestoreLocation
    {
        RestoreToOriginal,
        RestoreToRedirectPath
    }

    /// <summary>
    /// SdsFind and SdsStore share Instance's layout but are separate types, so a value of one can
    /// only stand in for another by copying hHandle across.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct SdsFind
    {
        public uint hHandle;
    }

    /// <summary>
    /// Pack=1 keeps the 20 bytes unpadded and the struct 1-byte aligned, so it follows a 4-byte
    /// field without a gap, as it does in NS_DEVICE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SdsId
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] value;
    }

    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct SdsStore
    {
        public uint hHandle;
    }

    public enum SecurityMode
    {
        NoSecurity,
        FullSecurity
    }

    public enum StoreMode
    {
        /// <summary>
        /// StoreMode sets its values explicitly and out of order, Browse 11 before Query 10, so
        /// only these numbers matter, not the declaration order.
        /// </summary>
        StoreBrowse = 11,
        StoreQuery = 10
    }

    public enum VerifyMode
    {
        NoVerification,
        VerifyAfterCompletion
    }

    public enum VirusAction
    {
        Skip,
        Ignore
    }

    public enum VirusMode
    {
        NoVirusScan,
        FullVirusScan
    }

    /// <summary>
    /// Members run implicitly from 0 (Unspecified) to 6 (DR). The jobType fields in NS_JOBSTATUS
    /// and NS_LOG_INFO are plain ints, so any mapping to this enum needs a cast.
    /// </summary>
    public enum jobType
    {
        Unspecified,
        Backup,
        Verify,
        Restore,
        Import,
        Copy,
        DR
    }
}
