/*
 * Holds the details of one virtual floppy disk file as independent get/set properties over private
 * fields, with no validation and no derived values. The constructor fills Name and ID from its
 * arguments and leaves the rest null. Code that reads a new instance must therefore expect null
 * location, host and size data. A virtual floppy drive object can hold an instance of this class,
 * and it keeps a reference to it rather than a copy.
 */
namespace prileno.cysaNex.vMSH
{

    /// <summary>
    /// 代表虛擬軟碟檔。
    /// </summary>
    public class MSHVirtualFloppyDisk
    {

        #region "Instance Variables"

        private string _Directory;
        private string _HostId;
        private string _HostName;
        /// <summary>
        /// HostType is the one property that the constructor does not assign. It keeps the field
        /// default of null, so its starting state is the same as for the others.
        /// </summary>
        private string _HostType;
        private string _ID;
        private string _Name;
        private string _SharePath;
        /// <summary>
        /// Nullable long: null means the size was not supplied, while 0 is a real size. The type
        /// allows sizes above 2 GB and also negative values, since nothing checks the range.
        /// </summary>
        private long? _Size;
        /// <summary>
        /// State is free text, and no list of allowed states is enforced.
        /// </summary>
        private string _State;

        #endregion

        #region "Instance Properties"

        /// <summary>
        /// 倘若虛擬軟碟的上層資料夾。
        /// </summary>
        public string Directory
        {
            get
            {
                return _Directory;
            }
            set
            {
                _Directory = value;
            }
        }

        /// <summary>
        /// 倘若主機虛擬軟碟的 GUID。
        /// </summary>
        public string HostId
        {
            get
            {
                return _HostId;
            }
            set
            {
                _HostId = value;
            }
        }

        /// <summary>
        /// 倘若用來和儲存虛擬軟碟之主機通訊的名稱。
        /// </summary>
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                _HostName = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟的主機類型。
        /// </summary>
        public string HostType
        {
            get
            {
                return _HostType;
            }
            set
            {
                _HostType = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟的獨特識別碼。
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
        /// 倘若虛擬軟碟物件的檔名。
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
        /// 倘若虛擬軟碟的共享路徑。
        /// </summary>
        public string SharePath
        {
            get
            {
                return _SharePath;
            }
            set
            {
                _SharePath = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟的大小 （以位元組為單位）。
        /// </summary>
        public long? Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// 倘若虛擬軟碟的狀態。
        /// </summary>

        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// 建立並初始化新的 MSHVirtualFloppyDisk。
        /// </summary>
        /// <param name="name">虛擬軟碟的名稱。</param>
        /// <param name="id">虛擬軟碟的獨特識別碼。</param>
        public MSHVirtualFloppyDisk (string name, string id)
        {
            // Name and ID are stored without null or empty checks.
            Name = name;
            ID = id;
            Directory = null;
            HostId = null;
            HostName = null;
            // SharePath and Directory are separate fields; setting one never updates the other.
            SharePath = null;
            Size = null;
            State = null;
        }

        #endregion

    }

}
