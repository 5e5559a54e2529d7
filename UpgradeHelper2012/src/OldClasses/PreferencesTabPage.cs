/*
 * Describes one preferences page by its control's full name, its assembly, an icon path, a page
 * type and whether only a system administrator may see it. Identity is the assembly plus the
 * control name: UniqueID joins the two, and Equals compares the same two fields. CompareTo orders
 * pages by OrderNum alone.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    public class PreferencesTabPage : System.IComparable
    {
        private int m_OrderNum;
        private bool m_OnlySysAdmin;
        /// <summary>
        /// Pages default to the User type and their strings to empty, so a page with nothing
        /// assigned has an empty UniqueID rather than null.
        /// </summary>
        private PreferencesPageTypes m_PageType = PreferencesPageTypes.User;
        private string m_ControlFullName = string.Empty;
        private string m_AssemblyName = string.Empty;
        private string m_IconPath = string.Empty;

        public PreferencesTabPage()
        {

        }

        public string UniqueID
        {
            get
            {
                // The assembly name comes first, then the control name: assembly "A" and control
                // "B.C" give "AB.C".
                return this.AssemblyName + this.ControlFullName;
            }
        }

        public int OrderNum
        {
            get 
            {
                return m_OrderNum;
            }
            set 
            {
                m_OrderNum = value;
            }
        }

        public PreferencesPageTypes PageType
        {
            get
            {
                return m_PageType;
            }
            set
            {
                m_PageType = value;
            }
        }

        public string ControlFullName
        {
            get
            {
                return m_ControlFullName;
            }
            set
            {
                m_ControlFullName = value;
            }
        }

        public string AssemblyName
        {
            get
            {
                return m_AssemblyName;
            }
            set
            {
                m_AssemblyName = value;
            }
        }

        public string IconPath
        {
            get
            {
                return m_IconPath;
            }
            set 
            {
                m_IconPath = value;
            }
        }

        public bool OnlySysAdmin
        {
            get
            {
                return m_OnlySysAdmin;
            }
            set
            {
                this.m_OnlySysAdmin = value;
            }
        }

        #region IComparable Members
        public override bool Equals(object obj)
        {
            // IsInstanceOfType is false for null, so comparing with null returns false rather than
            // throwing.
            if (!typeof(PreferencesTabPage).IsInstanceOfType(obj))
            {
                return false;
            }

            PreferencesTabPage prefsTabPage = obj as PreferencesTabPage;

            return m_ControlFullName == prefsTabPage.ControlFullName && m_AssemblyName == prefsTabPage.AssemblyName;
        }

        public int CompareTo(object obj)
        {
            PreferencesTabPage prefsTabPage = obj as PreferencesTabPage;
            // Ordering ignores the names, so two pages with the same OrderNum compare as 0 even
            // when Equals is false; the argument must be a PreferencesTabPage.
            return this.OrderNum.CompareTo(prefsTabPage.OrderNum);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
