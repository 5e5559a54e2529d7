/*
 * Represents one virtual floppy drive and the disk it holds, as get/set properties over private
 * fields with no logic. The drive refers to an MSHVirtualFloppyDisk object by reference, so
 * changes made to that disk object through any other variable also show up here. The parameterless
 * constructor passes an empty string as the ID, so a drive built that way has an empty ID rather
 * than a null one.
 */
namespace prileno.cysaNex.vMSH
{

    /// <summary>
    /// 代表虛擬機器上的虛擬軟碟機。
    /// </summary>
    public class MSHVirtualFloppyDrive
    {

        #region "Instance Variables"

        private string _Connection;
        private string _Description;
        private string _ID;
        private string _Name;
        /// <summary>
        /// Null means no disk is assigned. The drive does not copy the disk and does not check that
        /// the disk's values match the drive.
        /// </summary>
        private MSHVirtualFloppyDisk _VirtualFloppyDisk;

        #endregion

        #region "Instance Properties"

        /// <summary>
        /// 倘若連接虛擬軟碟機指示是否為 VM 啟動或中斷連線的虛擬機器虛擬軟碟機。
        /// </summary>
        public string Connection
        {
            get
            {
                return _Connection;
            }
            set
            {
                _Connection = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟機的描述。
        /// </summary>
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟機的獨特識別碼。
        /// </summary>
        public string ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟機的名稱。
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟機掛載的虛擬軟碟。
        /// </summary>
        public MSHVirtualFloppyDisk VirtualFloppyDisk
        {
            get
            {
                return _VirtualFloppyDisk;
            }
            set
            {
                _VirtualFloppyDisk = value;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// 建立新的 MSHVirtualFloppyDrive 並設定各參數為 Nothing（此即重設為預設值）。
        /// </summary>
        public MSHVirtualFloppyDrive():
            this(string.Empty)
        {
        }

        /// <summary>
        /// 建立並初始化新的 MSHVirtualFloppyDrive。
        /// </summary>
        /// <param name="id">虛擬軟碟機的獨特識別碼。</param>
        public MSHVirtualFloppyDrive(string id)
        {
            // The ID comes from the caller unchecked, and the other properties, including the
            // disk, start as null.
            ID = id;
            Connection = null;
            Description = null;
            Name = null;
            // A drive therefore starts empty, and VirtualFloppyDisk must be checked for null
            // before its properties are read.
            VirtualFloppyDisk = null;
        }

        #endregion

    }

}
