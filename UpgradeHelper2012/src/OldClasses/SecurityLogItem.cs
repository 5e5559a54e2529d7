/*
 * Carries one security log entry: its id, whether the action succeeded, the username, a numeric
 * action type, the insertion time and the computer name. All are read/write properties except one
 * derived value.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    public class SecurityLogItem
    {
        private int m_Id;
        private bool m_Successfull;
        private string m_Username;
        /// <summary>
        /// Kept as a plain int; the class gives no names for its values.
        /// </summary>
        private int m_ActionType;
        private DateTime m_InsertDate;
        private string m_Computername;

        #region publicProps

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public bool Successfull
        {
            get { return m_Successfull; }
            set { m_Successfull = value; }
        }

        /// <summary>
        /// A read-only view of Successfull as a number: Convert.ToInt32 turns true into 1 and false
        /// into 0, for places that need an integer instead of a bool.
        /// </summary>
        public int Successfull2
        {
            get { return Convert.ToInt32(m_Successfull); }
        }

        public string Username
        {
            get
            {
                return m_Username;
            }
            set
            {
                m_Username = value;
            }
        }

        public int ActionType
        {
            get
            {
                return m_ActionType;
            }
            set
            {
                m_ActionType = value;
            }
        }

        public DateTime InsertDate
        {
            get
            {
                return m_InsertDate;
            }
            set
            {
                m_InsertDate = value;
            }
        }

        public string Computername
        {
            get
            {
                return m_Computername;
            }
            set
            {
                m_Computername = value;
            }
        }
        #endregion
    }
}
