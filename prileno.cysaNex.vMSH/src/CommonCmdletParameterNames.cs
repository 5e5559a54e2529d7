/*
 * Names the PowerShell common cmdlet parameters as public string constants, each equal to its
 * identifier, so callers can refer to them by constant instead of by literal.
 */
namespace prileno.cysaNex.vMSH
{
    public class CommonCmdletParameterNames
    {
        public const string Debug = "Debug";
        public const string ErrorAction = "ErrorAction";
        public const string ErrorVariable = "ErrorVariable";
        public const string OutBuffer = "OutBuffer";
        public const string OutVariable = "OutVariable";
        public const string PipelineVariable = "PipelineVariable";
        public const string Verbose = "Verbose";
        public const string WarningAction = "WarningAction";
        public const string WarningVariable = "WarningVariable";
    }
}
