/*
 * Records one pending task against a virtual machine: the task and VM identifiers, the VM name and
 * database index, the environment it runs in and the event to raise on success. The constructor
 * sets all of these, and TimeStamp and Progress stay at 0 until other code sets them. ToString
 * renders the fields as comma-separated name:value pairs.
 */
using System;
using System.Linq;
using System.Text;

namespace prileno.cysaNex
{
    /// <summary>
    /// Class for Hold Information about pending Tasks.
    /// </summary>
    public class TaskEntry
    {
        public TaskSuccessEvent SuccessEvent;
        public string TaskIdentifier;
        public string VMIdentifier;
        public string VMName;
        public int VMDBIndex;
        public int TimeStamp;
        public int Progress;
        public VirtualEnvironment VirtualEnvironment;      

        // Constructors
        public TaskEntry(string IdentifierTask, string IdentifierVM, string Name, int DBIndex, VirtualEnvironment p_VirtualEnvironment, TaskSuccessEvent EventBySuccess)
        {
            // Default for NEW Vm DBIndex
            VMDBIndex = -1;
            SuccessEvent = EventBySuccess;
            TaskIdentifier = IdentifierTask;
            VMIdentifier = IdentifierVM;
            VMName = Name;
            VMDBIndex = DBIndex;

            // Add Virtual Environment
            VirtualEnvironment = p_VirtualEnvironment;
        }

        public override string ToString()
        {
            // Return values of class
            StringBuilder builder = new StringBuilder();
            builder.Append("VMName:");
            builder.Append(VMName);
            builder.Append(",TaskIdentifier:");
            builder.Append(TaskIdentifier);
            builder.Append(",VMIdentifier:");
            builder.Append(VMIdentifier);
            builder.Append(",SuccessEvent:");
            // SuccessEvent is formatted without a null check, unlike VirtualEnvironment, which
            // prints as Nothing when null.
            builder.Append(SuccessEvent.ToString());
            builder.Append(",VirtualEnvironment:");
            
            // Append to String
            if (VirtualEnvironment != null)
            {
                // Has Object
                builder.Append(VirtualEnvironment.ToString());
            }
            else
            {
                // No Object
                builder.Append("Nothing");
            }
            builder.Append(",VMDBIndex:");
            builder.Append(VMDBIndex.ToString());
            builder.Append(",TimeStamp:");
            // Progress is not part of this text, although it is a field of the entry.
            builder.Append(TimeStamp);

            // Return Value
            return builder.ToString();
        }
    }
}
