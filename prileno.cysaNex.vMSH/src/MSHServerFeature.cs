/*
 * Describes one server feature record as a plain data holder in which each property reads and
 * writes its own private field, with no checks or side effects. A caller creates it with a name
 * and an ID, and every other property starts as null until the caller sets it. Links to other
 * features are kept as text, not as object references, so finding the parent is left to code that
 * holds the full set of features.
 */
using System;

namespace prileno.cysaNex.vMSH
{

    /// <summary>
    /// 物件用於顯示可以在指定的 VMM 伺服器上的虛擬機器中安裝和執行之軟體部分的相關資訊。
    /// </summary>
    public class MSHServerFeature
    {

        #region "Instance Variables"

        private string _CompatibleOS;
        private string _Description;
        private string _DisplayName;
        private string _ID;
        private string _Name;
        /// <summary>
        /// Nullable so that null can mean the numeric ID was not supplied, which keeps it apart
        /// from a real ID of 0.
        /// </summary>
        private Int32? _NumericId;
        /// <summary>
        /// Holds the parent's identifier as a string; no object reference is kept, and nothing here
        /// checks that a feature with that ID exists.
        /// </summary>
        private string _ParentServerFeature;
        /// <summary>
        /// Free text with no check against a fixed list of categories, so its casing and spelling
        /// are whatever the setter received.
        /// </summary>
        private string _Type;

        #endregion

        #region "Instance Properties"

        /// <summary>
        /// 倘若 VMM 管理伺服器的相容作業系統。
        /// </summary>
        public string CompatibleOS
        {
            get
            {
                return _CompatibleOS;
            }
            set
            {
                _CompatibleOS = value;
            }
        }

        /// <summary>
        /// 倘若伺服器功能的描述。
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
        /// 倘若伺服器功能的顯示名稱。
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// 倘若該伺服器功能的 GUID。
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
        /// 倘若伺服器功能的名稱。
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
        /// 倘若該功能 ID 號碼。
        /// </summary>
        public Int32? NumericId
        {
            get
            {
                return _NumericId;
            }
            set
            {
                _NumericId = value;
            }
        }

        /// <summary>
        /// 倘若其父系伺服器功能 (其獨特的）GUID。
        /// </summary>
        public string ParentServerFeature
        {
            get
            {
                return _ParentServerFeature;
            }
            set
            {
                _ParentServerFeature = value;
            }
        }

        /// <summary>
        /// 倘若該功能類別 (GUESTAGENT、ROLE 或者 ROLESERVICE) 的文字名稱，該伺服器功能屬於。
        /// </summary>
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// 建立並初始化新的 MSHServerFeature。
        /// </summary>
        /// <param name="name">伺服器功能的名稱。</param>
        /// <param name="id">伺服器功能的 GUID。</param>
        public MSHServerFeature(string name, string id)
        {
            // Neither argument is validated, so a null or empty name or id is stored as given.
            Name = name;
            ID = id;
            // The remaining properties are set to null through their setters, which matches the
            // fields' default values.
            Description = null;
            CompatibleOS = null;
            DisplayName = null;
            NumericId = null;
            ParentServerFeature = null;
            Type = null;
        }

        #endregion

    }

}
