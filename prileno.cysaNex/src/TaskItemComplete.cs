/*
 * Extends TaskItem with the task's description, entity name, user name, state description and
 * start, end and queued times. Its constructor runs the public Clear, which resets the base fields
 * first and then its own. ToString appends these extra fields after the base text.
 */
using System;
using System.Text;

namespace prileno.cysaNex
{
    /// <summary>
    /// Class of Information with complete Info
    /// </summary>
    public class TaskItemComplete : TaskItem
    {
        // Properties
        public string TaskDescription;

        // Entitiy properties
        public string EntityName;

        // Properties with complete Infos
        public string ReasonUsername;
        public string StateDescription;
        public DateTime StartTime;
        public DateTime EndTime;
        public DateTime QueuedTime;

        public TaskItemComplete()
        {
            Clear();
        }

        /// <summary>
        /// The new modifier hides the protected base Clear with a public one; it is not an
        /// override, so it runs only when called through a TaskItemComplete reference.
        /// </summary>
        new public void Clear()
        {
            // Clear Task-Item
            base.Clear();

            // Progress and results
            StateDescription = string.Empty;
            TaskDescription = string.Empty;
            ReasonUsername = string.Empty;

            // Task-Source Properties
            EntityName = string.Empty;

            // Times
            StartTime = new DateTime(1900, 1, 1);
            // All three times get the same fixed value rather than DateTime.MinValue, so after
            // Clear they compare equal.
            EndTime = new DateTime(1900, 1, 1);
            QueuedTime = new DateTime(1900, 1, 1);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(base.ToString());
            builder.Append("EntityName:");
            builder.Append(EntityName);
            builder.Append(",StateDescription:");
            builder.Append(StateDescription);
            builder.Append(",TaskDescription:");
            builder.Append(TaskDescription);
            builder.Append(",StartTime:");
            // DateTime.ToString without a format uses the current culture, so this text can differ
            // between machines.
            builder.Append(StartTime.ToString());
            builder.Append(",QueuedTime:");
            builder.Append(QueuedTime.ToString());
            builder.Append(",EndTime:");
            builder.Append(EndTime.ToString());
            builder.Append(",ReasonUsername:");
            builder.Append(ReasonUsername);
            return builder.ToString();
        }
    }
}
