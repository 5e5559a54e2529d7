using System;
using System.Collections.Generic;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// One step of a server job, with its child steps, as read from the job's step tree.
    /// </summary>
    public class MSHJobStep
    {
        public List<MSHJobStep> Children { get; set; }

        public string Description { get; set; }

        public DateTime? EndTime { get; set; }

        public string JobID { get; set; }

        public string Name { get; set; }

        public string Progress { get; set; }

        public int? ProgressValue { get; set; }

        public DateTime? StartTime { get; set; }

        public string Status { get; set; }

        public string StatusString { get; set; }
    }
}
