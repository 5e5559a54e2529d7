/*
 * Gathers the names of job step properties as public string constants, each equal to its
 * identifier. Because they are const, other assemblies compile the values in directly, so changing
 * one requires rebuilding every assembly that uses it.
 */
using System;
using System.Management.Automation;
using prileno.cysaNex;
using prileno.cysaNex.vMSH;

namespace prileno
{
    namespace cysaNex
    {
        namespace vMSH
        {
            public class JobStepPropertyNames
            {
                public const string Children = "Children";
                public const string Description = "Description";
                public const string EndTime = "EndTime";
                public const string Job = "Job";
                public const string Name = "Name";
                public const string Progress = "Progress";
                public const string ProgressValue = "ProgressValue";
                public const string StartTime = "StartTime";
                public const string Status = "Status";
                public const string StatusString = "StatusString";
            }
        }
    }
}
