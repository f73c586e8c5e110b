namespace Rennetor.CadInterface.Selections
{
    /// <summary>
    /// Defines the access modes for the different types of files in the storage.
    /// </summary>
    internal struct STGM
    {
        /// <summary>
        /// Indicates that, in direct mode, each change to a storage or stream element is written as it occurs.
        /// This is the default if neither STGM_DIRECT nor STGM_TRANSACTED is specified.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380983.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_DIRECT = 0;

        /// <summary>
        /// Indicates that transactioned mode is in use. New changes are buffered in the parent storage and written to it only when the top-level storage is committed using the Windows function <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380885.aspx"/>
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380961.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_TRANSACTED = 0x10000;

        /// <summary>
        /// Indicates read access to the object. The value of STGM_READ is 0x00000000L
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_READ = 0x00000000;

        /// <summary>
        /// Indicates write access to the object. The value of STGM_WRITE is 0x00000001L
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_WRITE = 0x00000001;

        /// <summary>
        /// Indicates read-write access to the object. The value of STGM_READWRITE is 0x00000002L
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_READWRITE = 0x00000002;

        /// <summary>
        /// Indicates that subsequent opens of the object are not denied read or write access. The value of STGM_SHARE_DENY_NONE is 0x00000040L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_SHARE_DENY_NONE = 0x00000040;

        /// <summary>
        /// Prevents others from subsequently opening the object with read access. The value of STGM_SHARE_DENY_READ is 0x00000030L. 
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_SHARE_DENY_READ = 0x00000030;

        /// <summary>
        /// Indicates that subsequent opens of the source object are allowed read access, but are denied write access. The value of STGM_SHARE_DENY_WRITE is 0x00000020L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_SHARE_DENY_WRITE = 0x00000020;

        /// <summary>
        /// Prevents others from subsequently opening the object in any mode. The value of STGM_SHARE_EXCLUSIVE is 0x00000010L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_SHARE_EXCLUSIVE = 0x00000010;

        /// <summary>
        /// Opens the storage object with exclusive access to the most recently committed version.The value of STGM_PRIORITY is 0x00040000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_PRIORITY = 0x00040000;

        /// <summary>
        /// Creates the new object and opens it with exclusive access. If an object with this name already exists, it is overwritten.The value of STGM_CREATE is 0x00001000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_CREATE = 0x00001000;

        /// <summary>
        /// Creates the new object while preserving existing data in a stream. The value of STGM_CONVERT is 0x00020000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_CONVERT = 0x00020000;

        /// <summary>
        /// If an object with the specified name already exists, the operation fails. STGM_FAILIFTHERE is the default value. The value of STGM_FAILIFTHERE is 0x00000000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_FAILIFTHERE = 0x00000000;

        /// <summary>
        /// Permits the implementation to use the unused portion of the original file as work space in transacted mode. The value of STGM_NOSCRATCH is 0x00100000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_NOSCRATCH = 0x00100000;

        /// <summary>
        /// Used when opening a root storage object with STGM_TRANSACTED and without STGM_SHARE_EXCLUSIVE or STGM_SHARE_DENY_WRITE.
        /// It prevents the creation of a snapshot copy of the file. The value of STGM_NOSNAPSHOT is 0x00200000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_NOSNAPSHOT = 0x00200000;

        /// <summary>
        /// Provides a faster but limited implementation of a compound file when applied to a root storage.
        /// The value of STGM_SIMPLE is 0x08000000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_SIMPLE = 0x08000000;

        /// <summary>
        /// Supports direct mode for single-writer, multireader file operations.
        /// The value of STGM_DIRECT_SWMR is 0x00400000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_DIRECT_SWMR = 0x00400000;

        /// <summary>
        /// Indicates that the underlying file is to be automatically destroyed when the root storage object is released. This feature is most useful for creating temporary files. The value of STGM_DELETEONRELEASE is 0x04000000L.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380953.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGM_DELETEONRELEASE = 0x04000000;
    }

    /// <summary>
    /// Defines the conditions for performing a commit operation on a storage.
    /// </summary>
    internal struct STGC
    {
        /// <summary>
        /// The default commit behaviour; can be combined with STGC_CONSOLIDATE or the other commit flags.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380987.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGC_DEFAULT = 0x0;

        /// <summary>
        /// The commit operation can overwrite existing data to reduce overall space requirements.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380987.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGC_OVERWRITE = 0x1;

        /// <summary>
        /// The commit is performed only if the saved storage object has not been changed since it was most recently opened,
        /// preventing multiple users from overwriting each other's changes.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380987.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGC_ONLYIFCURRENT = 0x2;

        /// <summary>
        /// The system is not required to actually write data to the storage device; the data can be buffered.
        /// If this value is not used, all new data is flushed to the storage device, beginning with the parent's file buffers and including the physical file itself.
        /// Using this flag can significantly improve the performance of the commit because the file system has more freedom in buffering I/O. However, some risk is involved if the system unexpectedly fails before the data is safely flushed.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380987.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGC_DANGEROUSLYCOMMITMERELYTODISKCACHE = 0x4;

        /// <summary>
        /// Indicates that the storage should be consolidated after it is committed, resulting in a smaller file.
        /// <para>
        /// For more in-depth information visit the MSDN page: <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa380987.aspx"/>
        /// </para>
        /// </summary>
        internal const uint STGC_CONSOLIDATE = 0x8;
    }
}
