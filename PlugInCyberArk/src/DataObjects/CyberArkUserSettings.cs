/*
 * Per-user CyberArk settings: a list of CyberArkUser entries, each a user name with a Default
 * flag, plus whether the connect-as option is shown. Equals treats two null lists as equal and a
 * null and a non-null list as different. Otherwise it compares the counts and then the entries
 * pairwise by index.
 */
using System;
using System.Collections.Generic;


namespace PlugInCyberArk.DataObjects
{
    public class CyberArkUser
    {
        string m_User;
        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = value;
            }
        }

        bool m_Default;
        public bool Default
        {
            get
            {
                return m_Default;
            }
            set
            {
                m_Default = value;
            }
        }
    }

    public class CyberArkUserSettings : ICloneable
    {
        /// <summary>
        /// Has no initializer, so it starts null; Equals handles that case.
        /// </summary>
        public List<CyberArkUser> Users;
        public bool ShowInConnectAsCyberark = true;

        public override bool Equals(object obj)
        {

            if (!(obj is CyberArkUserSettings))
                return false;

            bool UserListsEqual = true;

            CyberArkUserSettings test = (CyberArkUserSettings)obj;


            // The four null combinations are checked one by one, and only the last one reaches
            // element comparison.
            if (test.Users == null && Users == null)
            {
                UserListsEqual = true;
            }


            if (test.Users == null && Users != null)
            {
                UserListsEqual = false;
            }


            if (test.Users != null && Users == null)
            {
                UserListsEqual = false;
            }


            if (test.Users != null && Users != null)
            {
                // Example: lists of 2 and 3 users set UserListsEqual to false here, and the loop
                // below then compares only indices 0 and 1.
                if (test.Users.Count != Users.Count)
                {
                    UserListsEqual = false;
                }

                // The loop stops at the shorter list, because the count check above already marks
                // lists of different lengths as unequal.
                for (int i = 0; i < test.Users.Count && i < Users.Count; i++)
                {
                    if (!test.Users[i].Equals(Users[i]))
                    {
                        UserListsEqual = false;
                    }
                }
            }


            if (UserListsEqual &&
                test.ShowInConnectAsCyberark.Equals(ShowInConnectAsCyberark)
                )
                return true;

            return false;


        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Shallow copy: the clone shares the same Users list object, so adding or removing users
        /// affects both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
