/*
 * Plain data holder for one error log entry; each property reads and writes its own backing field
 * with no checks or conversion, so any value, null included, is stored and returned as given.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    public class ErrorLogItem
    {
        /// <summary>
        /// Value-type fields start at their defaults until set: the two ids read 0 and InsertDate
        /// reads DateTime.MinValue.
        /// </summary>
        int m_ErrorId;
        int m_ErrorTypeId;
        /// <summary>
        /// The setter stores the Image reference itself, so the caller and this item share the same
        /// image object.
        /// </summary>
        System.Drawing.Image m_ErrorTypeImage;
        string m_ErrorCategory;
        string m_Title;
        string m_Details;
        string m_ExceptionMessage;
        string m_ExceptionStack;
        string m_ExceptionType;
        string m_UserName;
        string m_Computer;
        /// <summary>
        /// A DateTime cannot be null, so an entry that was never given a date still returns
        /// DateTime.MinValue here.
        /// </summary>
        DateTime m_InsertDate;
        string m_LastUpdateBy;

        public int ErrorId
        {
            get { return m_ErrorId; }
            set { m_ErrorId = value; }
        }

        public int ErrorTypeId
        {
            get { return m_ErrorTypeId; }
            set { m_ErrorTypeId = value; }
        }

        public System.Drawing.Image ErrorTypeImage
        {
            get { return m_ErrorTypeImage; }
            set { m_ErrorTypeImage = value; }
        }

        public string ErrorCategory
        {
            get { return m_ErrorCategory; }
            set { m_ErrorCategory = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public string Details
        {
            get { return m_Details; }
            set { m_Details = value; }
        }

        public string ExceptionMessage
        {
            get { return m_ExceptionMessage; }
            set { m_ExceptionMessage = value; }
        }

        public string ExceptionStack
        {
            get { return m_ExceptionStack; }
            set { m_ExceptionStack = value; }
        }

        public string ExceptionType
        {
            get { return m_ExceptionType; }
            set { m_ExceptionType = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string Computer
        {
            get { return m_Computer; }
            set { m_Computer = value; }
        }

        public DateTime InsertDate
        {
            get { return m_InsertDate; }
            set { m_InsertDate = value; }
        }

        public string LastUpdateBy
        {
            get { return m_LastUpdateBy; }
            set { m_LastUpdateBy = value; }
        }
    }
}
