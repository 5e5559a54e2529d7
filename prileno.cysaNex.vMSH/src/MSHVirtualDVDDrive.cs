namespace prileno.cysaNex.vMSH
{

    /// <summary>
    /// 物件描述了虛擬機器上的虛擬 DVD 光碟機。
    /// </summary>
    public class MSHVirtualDVDDrive
    {

        #region "Instance Variables"

        /// <summary>
        /// Bus and Lun are nullable bytes, so any value they hold is in the range 0 to 255. Null
        /// means the value was not specified.
        /// </summary>
        private byte? _Bus;
        /// <summary>
        /// BusType is a plain string. It is not checked against the bus types named in the property
        /// comment, and it is not checked for consistency with Bus or Lun.
        /// </summary>
        private string _BusType;
        private string _Connection;
        private string _Description;
        private string _HostDrive;
        private string _ID;
        /// <summary>
        /// ISO, ISOId and ISOLinked are independent fields. Setting one never fills in or clears
        /// the others.
        /// </summary>
        private string _ISO;
        private string _ISOId;
        /// <summary>
        /// A null ISOLinked is kept distinct from false. Callers that treat a missing value as
        /// false must do that mapping themselves.
        /// </summary>
        private bool? _ISOLinked;
        private byte? _Lun;
        private string _Name;

        #endregion

        #region "Instance Properties"

        /// <summary>
        /// 倘若該虛擬 DVD 光碟機連接到 BusType 屬性中的使用者倘若使用者指定一個值的 IDE 或 SCSI 巴士號碼。
        /// </summary>
        public byte? Bus
        {
            get
            {
                return _Bus;
            }
            set
            {
                _Bus = value;
            }
        }

        /// <summary>
        /// 倘若 BusType 的類型 (IDE SCSI、或無) 的虛擬 DVD 光碟機所連接。只會在虛擬 DVD 光碟機參數組在使用者指定，如果它不會直接附加在虛擬機器上。
        /// </summary>
        public string BusType
        {
            get
            {
                return _BusType;
            }
            set
            {
                _BusType = value;
            }
        }

        /// <summary>
        /// 倘若連接虛擬 DVD 光碟機指示是否為 VM 啟動或中斷連線虛擬機器上虛擬 DVD 光碟機。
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
        /// 倘若虛擬 DVD 光碟機描述。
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
        /// 倘若主機虛擬 DVD 光碟機上 [掛接] 的光碟機字母。
        /// </summary>
        public string HostDrive
        {
            get
            {
                return _HostDrive;
            }
            set
            {
                _HostDrive = value;
            }
        }

        /// <summary>
        /// 倘若獨特的虛擬 DVD 光碟機識別碼。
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
        /// 倘若虛擬 DVD 光碟機的 ISO 映像檔的路徑。
        /// </summary>
        public string ISO
        {
            get
            {
                return _ISO;
            }
            set
            {
                _ISO = value;
            }
        }

        /// <summary>
        /// 倘若 ISO 映像檔的 GUID。
        /// </summary>
        public string ISOId
        {
            get
            {
                return _ISOId;
            }
            set
            {
                _ISOId = value;
            }
        }

        /// <summary>
        /// 倘若指定「真」值，倘若虛擬 DVD 光碟機虛擬機器就插入放置 ISO 指定的預存程序連結的Name屬性中 FileShare 中。如果此參數的值是「false」或遺漏，虛擬機器就插入放置 ISO 指定預存程序 FileCopy 中的Name屬性中。
        /// </summary>
        public bool? ISOLinked
        {
            get
            {
                return _ISOLinked;
            }
            set
            {
                _ISOLinked = value;
            }
        }

        /// <summary>
        /// 倘若邏輯本機識別碼 (LUN)，虛擬 DVD 光碟機所連接。
        /// </summary>
        public byte? Lun
        {
            get
            {
                return _Lun;
            }
            set
            {
                _Lun = value;
            }
        }

        /// <summary>
        /// 倘若虛擬 DVD 光碟機模型名稱。例如，「微軟虛擬 DVD 光碟機」。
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

        #endregion

        #region "Constructors"

        /// <summary>
        /// 建立新的 MSHVirtualDVDDrive 並設定各參數為 Nothing（此即重設為預設值）。
        /// </summary>
        public MSHVirtualDVDDrive():
            this(string.Empty)
        {
        }

        /// <summary>
        /// 建立並初始化新的 MSHVirtualDVDDrive。
        /// </summary>
        /// <param name="id">虛擬 DVD 光碟機的 ID。</param>
        public MSHVirtualDVDDrive(string id)
        {
            // Every optional field is reset to null here. Only ID takes a value from the caller.
            Bus = null;
            BusType = null;
            Connection = null;
            Description = null;
            HostDrive = null;
            // The id is stored exactly as passed, so null is accepted and kept.
            ID = id;
            ISO = null;
            ISOId = null;
            ISOLinked = null;
            Lun = null;
            Name = null;
        }

        #endregion

    }

}
