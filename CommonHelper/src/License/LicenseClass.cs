/*
 * Holds the data of one license. The values fixed by the constructor are read-only, while the
 * customer ids, maintenance dates and remote desktop flag are settable so
 * LicenseHandler.readLicense can fill them after construction. Int32.MaxValue for ExpireDays and
 * DateTime.MaxValue for the dates mean no value: generateLicenseFile leaves such values out of the
 * XML, and IsTimeBombed treats them as no limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using CommonHelper.Helper;

namespace CommonHelper.License
{
    #region Class LicenseClass

    /// <summary>
    /// Class LicenseClass
    /// </summary>
    public class LicenseClass
    {
        #region variables

        /// <summary>
        /// Both ids default to empty rather than null because generateLicenseFile reads their
        /// Length; an empty id is left out of the XML.
        /// </summary>
        private string m_vCustomerId = String.Empty;                                  // Referential Id (vIconnect)
        private string m_wCustomerId = String.Empty;                                  // Referential Id (WS_PartnerPortal)
        private string m_Company;
        private string m_Comment;
        private string m_Version;
        private DateTime m_Created;
        private string m_CreatedBy;
        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        private ProductType m_ProductType = ProductType.Enterprise;
        private int m_ExpireDays;
        private DateTime m_ExpireDate;
        private bool m_EvalLicense;
        /// <summary>
        /// The constructor stores the caller's list reference, so items readLicense adds after
        /// construction appear here.
        /// </summary>
        private List<string> m_PlugInDlls;
        /// <summary>
        /// Stays true unless readLicense finds one of the count elements it checks for in the
        /// license XML.
        /// </summary>
        private bool m_IsValidRemoteDesktop = true;
        /// <summary>
        /// Defaults to DateTime.MinValue; generateLicenseFile skips maintenance dates only when
        /// they equal DateTime.MaxValue, so set that value to leave them out.
        /// </summary>
        private DateTime m_MaintenanceStart;
        private DateTime m_MaintenanceEnd;

        #endregion

        #region Constructor

        /// <summary>
        /// Values are stored as given without checks. Company, Comment, Version and CreatedBy must
        /// not be null when the license is passed to generateLicenseFile, which reads their Length.
        /// </summary>
        public LicenseClass(string company,
                            string comment,
                            string version,
                            DateTime created,
                            string createdBy,
                            ProductType productType,
                            int expireDays,
                            DateTime expireDate,
                            bool eval,
                            List<string> plugInDlls)
        {
            m_Company = company;
            m_Comment = comment;
            m_Version = version;
            m_Created = created;
            m_CreatedBy = createdBy;
            m_ProductType = productType;
            m_ExpireDays = expireDays;
            m_ExpireDate = expireDate;
            m_EvalLicense = eval;
            m_PlugInDlls = plugInDlls;
        }

        #endregion

        #region property implementation

        public string Company
        {
            get
            {
                return m_Company;
            }

        }

        public string Comment
        {
            get
            {
                return m_Comment;
            }

        }

        public string Version
        {
            get
            {
                return m_Version;
            }
        }

        public DateTime Created
        {
            get
            {
                return m_Created;
            }

        }

        public string CreatedBy
        {
            get
            {
                return m_CreatedBy;
            }
        }

        public ProductType ProdLicType
        {
            get
            {
                return m_ProductType;
            }

        }

        public int ExpireDays
        {
            get
            {
                return m_ExpireDays;
            }

        }

        public DateTime ExpireDate
        {
            get
            {
                return m_ExpireDate;
            }

        }

        public bool EvalLicense
        {
            get
            {
                return m_EvalLicense;
            }

        }

        /// <summary>
        /// Returns the stored list itself, so changes made by a caller change this license.
        /// </summary>
        public List<string> PlugInDlls
        {
            get
            {
                return m_PlugInDlls;
            }

        }

        public string vCustomerId
        {
            get
            {
                return m_vCustomerId;
            }
            set
            {
                m_vCustomerId = value;
            }
        }

        public string wCustomerId
        {
            get
            {
                return m_wCustomerId;
            }
            set
            {
                m_wCustomerId = value;
            }
        }

        public DateTime MaintenanceStart
        {
            get
            {
                return m_MaintenanceStart;
            }
            set
            {
                m_MaintenanceStart = value;
            }
        }

        public DateTime MaintenanceEnd
        {
            get
            {
                return m_MaintenanceEnd;
            }
            set
            {
                m_MaintenanceEnd = value;
            }
        }

        /// <summary>
        /// True when either limit is set, e.g. ExpireDays 30 with ExpireDate at DateTime.MaxValue;
        /// false only when both hold their no-value sentinels. The current date is not compared
        /// here.
        /// </summary>
        public bool IsTimeBombed
        {
            get
            {
                if (m_ExpireDate != DateTime.MaxValue || m_ExpireDays != Int32.MaxValue)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Not written by generateLicenseFile, so it does not survive a round trip through the XML.
        /// </summary>
        public bool IsValidRemoteDesktop
        {
            get
            {
                return m_IsValidRemoteDesktop;
            }
            set
            {
                m_IsValidRemoteDesktop = value;
            }
        }
        #endregion
    }

    #endregion
}
