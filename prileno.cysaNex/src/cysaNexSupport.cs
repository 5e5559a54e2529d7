/*
 * Result holders for console and copy operations: each carries a result code starting at its
 * Unknown member, error text starting empty, and machine references left null until assigned.
 */
using Microsoft.VisualBasic.CompilerServices;
using prileno.cysaNex.GuestCustomization;

namespace prileno.cysaNex
{
    public class GetConsoleResult
    {
        public FunctionResults Result;
        public string ErrorDescription;
        public string MissingFile;
        public VirtualMachine VMObject;

        public GetConsoleResult()
        {
            // Strings start empty rather than null; VMObject keeps its default null.
            Result = FunctionResults.Unknown;
            ErrorDescription = string.Empty;
            MissingFile = string.Empty;
        }
    }

    public class CopyResult
    {
        public string TaskIdentifier;
        public string ErrorDescription;
        public CloneCreateResults Result;
        public VirtualMachine TargetMachine;
        public VirtualMachine SourceMachine;

        public CopyResult()
        {
            Result = CloneCreateResults.UnKnown;
            TargetMachine = null;
            ErrorDescription = string.Empty;
            TaskIdentifier = string.Empty;
            SourceMachine = null;
        }
    }
}
