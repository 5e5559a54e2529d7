// Runs cmdlets of the module CloudAdminPSModule the way PowerShell hosts it: the module is imported into a
// runspace, the command line given runs there, and its objects, warnings and errors are printed. E.g.
//   mono PSModule.exe "Connect-RDEnvironment -Environment Team -InternalUser -Username alice -Password secret; Get-RDBaseItemAll -ItemType Connection"
using System;
using System.IO;
using System.Management.Automation;

namespace PSModule
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            using (PowerShell powershell = PowerShell.Create())
            {
                powershell.AddCommand("Import-Module").AddParameter("Name", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudAdminPSModule.dll"));
                powershell.Invoke();
                powershell.Commands.Clear();

                powershell.AddScript(string.Join(" ", args)).AddCommand("Out-String");
                foreach (PSObject output in powershell.Invoke())
                {
                    Console.Write(output);
                }

                foreach (WarningRecord warning in powershell.Streams.Warning)
                {
                    Console.Error.WriteLine("WARNING: " + warning);
                }

                foreach (ErrorRecord error in powershell.Streams.Error)
                {
                    Console.Error.WriteLine(error.CategoryInfo.Activity + " : " + error);
                }

                return powershell.HadErrors ? 1 : 0;
            }
        }
    }
}
