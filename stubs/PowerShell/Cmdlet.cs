// Stands in for System.Management.Automation's Cmdlet and PSCmdlet: the base of a cmdlet class. The runspace
// binds its parameters and calls ProcessRecord once per pipeline input (or once without input).
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace System.Management.Automation
{
    public abstract class Cmdlet
    {
        internal CommandContext Context;

        protected virtual void ProcessRecord()
        {
        }

        internal void DoProcessRecord()
        {
            ProcessRecord();
        }

        public void WriteObject(object sendToPipeline)
        {
            Context.Output.Add(sendToPipeline);
        }

        public void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            if (enumerateCollection && sendToPipeline is IEnumerable items && !(sendToPipeline is string))
            {
                foreach (object item in items)
                {
                    Context.Output.Add(item);
                }
            }
            else
            {
                Context.Output.Add(sendToPipeline);
            }
        }

        public void WriteWarning(string text)
        {
            Context.Streams.Warning.Add(new WarningRecord(text));
        }

        /// <summary>
        /// Writes to the pipeline's execution log (the trace listeners of the process).
        /// </summary>
        public void WriteCommandDetail(string text)
        {
            Trace.WriteLine(Context.CommandName + ": " + text);
        }
    }

    public abstract class PSCmdlet : Cmdlet
    {
        public InvocationInfo MyInvocation => Context.Invocation;
    }

    public class InvocationInfo
    {
        internal InvocationInfo()
        {
        }

        public Dictionary<string, object> BoundParameters { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// What a running command writes to: its output, the streams of its PowerShell and its runspace.
    /// </summary>
    internal sealed class CommandContext
    {
        internal readonly List<object> Output = new List<object>();
        internal PSDataStreams Streams;
        internal Runspaces.Runspace Runspace;
        internal string CommandName;
        internal InvocationInfo Invocation = new InvocationInfo();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : Attribute
    {
        public CmdletAttribute(string verbName, string nounName)
        {
            VerbName = verbName;
            NounName = nounName;
        }

        public string VerbName { get; }

        public string NounName { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ParameterAttribute : Attribute
    {
        public bool Mandatory { get; set; }

        public bool ValueFromPipeline { get; set; }

        public string ParameterSetName { get; set; }

        public int Position { get; set; } = int.MinValue;
    }

    /// <summary>
    /// A parameter that is set by naming it alone (-Recursive) or by -Name:$false.
    /// </summary>
    public struct SwitchParameter
    {
        private readonly bool m_IsPresent;

        public SwitchParameter(bool isPresent)
        {
            m_IsPresent = isPresent;
        }

        public static implicit operator bool(SwitchParameter switchParameter) => switchParameter.m_IsPresent;

        public static implicit operator SwitchParameter(bool value) => new SwitchParameter(value);

        public override string ToString() => m_IsPresent.ToString();
    }

    public static class VerbsCommon
    {
        public const string Add = "Add";
        public const string Copy = "Copy";
        public const string Get = "Get";
        public const string New = "New";
        public const string Remove = "Remove";
        public const string Set = "Set";
    }

    public static class VerbsCommunications
    {
        public const string Connect = "Connect";
    }

    public static class VerbsData
    {
        public const string Push = "Push";
    }
}
