using System;
using System.Text;

namespace prileno.cysaNex
{
    /// <summary>
    /// Item representing Task issued by External kernel
    /// </summary>
    public class TaskItem
    {
        // Task-Complete Flags
        public int Progress;

        public string TaskIdentifier;
        public string ErrorTitle;
        public string ErrorMessage;

        // Task-Source Flags
        public string EntityIdentifier;

        // Task-Result Properties
        public string EntityObjectToString;
        public TaskStatus State;

        /// <summary>
        /// The constructor does not call Clear, so string fields start as null and State as the
        /// enum's default, not Unknown, unless a derived class clears them.
        /// </summary>
        public TaskItem()
        {
        }

        /// <summary>
        /// Protected: only subclasses can reset the item, and TaskItemComplete does this in its
        /// constructor.
        /// </summary>
        protected void Clear()
        {
            // Progress and results
            Progress = 0;
            ErrorTitle = string.Empty;
            ErrorMessage = string.Empty;
            TaskIdentifier = string.Empty;
            EntityObjectToString = string.Empty;
            EntityIdentifier = string.Empty;
            State = TaskStatus.Unknown;
        }

        /// <summary>
        /// Null string fields are appended as empty text, so an item that was never cleared still
        /// formats.
        /// </summary>
        public override string ToString()
        {
            StringBuilder B = new StringBuilder();
            B.Append("EntityIdentifier:");
            B.Append(EntityIdentifier);
            B.Append(",State:");
            B.Append(State.ToString());
            B.Append(",Progress:");
            B.Append(Progress.ToString());
            B.Append(",EntityObjectToString:");
            B.Append(EntityObjectToString);
            B.Append(",TaskIdentifier:");
            B.Append(TaskIdentifier);
            B.Append(",ErrorTitle:");
            B.Append(ErrorTitle);
            B.Append(",ErrorMessage:");
            B.Append(ErrorMessage);
            return B.ToString();
        }
    }
}
