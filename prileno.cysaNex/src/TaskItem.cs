/*
 * Carries the state of a task reported by an outside source: its identifier, progress, status,
 * error text and the entity it concerns. Clear resets all of these to empty strings, 0 and
 * TaskStatus.Unknown. ToString joins them as comma-separated name:value pairs.
 */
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
        /// enum's default value until Clear runs.
        /// </summary>
        public TaskItem()
        {
        }

        /// <summary>
        /// Protected, so only derived classes such as TaskItemComplete can reset these base fields.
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

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("EntityIdentifier:");
            builder.Append(EntityIdentifier);
            builder.Append(",State:");
            builder.Append(State.ToString());
            builder.Append(",Progress:");
            builder.Append(Progress.ToString());
            builder.Append(",EntityObjectToString:");
            builder.Append(EntityObjectToString);
            builder.Append(",TaskIdentifier:");
            builder.Append(TaskIdentifier);
            builder.Append(",ErrorTitle:");
            builder.Append(ErrorTitle);
            builder.Append(",ErrorMessage:");
            builder.Append(ErrorMessage);
            return builder.ToString();
        }
    }
}
