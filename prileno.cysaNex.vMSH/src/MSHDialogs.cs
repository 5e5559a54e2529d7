/*
 * Checks MSH connection settings by opening a throwaway environment and logs any failure as a
 * connection error.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using prileno.cysaNex.Dialogs;
using prileno.cysaNex;
using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.cysaNex.vMSH
{

	public class MSHDialogs : DialogAdministration
	{
		public MSHDialogs() : base(new MSHEnvironment())
		{
		}

		public override void ValidateEnvironmentSettings(string Host, string User, string Password, int Port, ref bool IsValidate)
		{
			try
			{
				// The environment is disposed once the connection attempt returns or throws.
				using (MSHEnvironment mshEnvironment = new MSHEnvironment())
				{
					IsValidate = mshEnvironment.ConnectEnvironment(Host, User, Password, Port);
				}
			}
			catch (Exception ex)
			{
				// On an exception IsValidate keeps the caller's value, because it is only assigned
				// when ConnectEnvironment returns.
				vCCException.LogError(vCCExceptionType.ExceptionThrown, ex, vCCExceptionSource.VirtualEnvironment, string.Format(this.MainStrings.GetString("ErrorConnectEnvironment"), VirtualEnvironmentType.MSH.ToString(), Host), true);
			}
		}
	}
}
