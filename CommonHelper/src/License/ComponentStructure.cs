/*
 * Supplies the eight plug-in assembly file names that LicenseHandler.readLicense adds to every
 * license it reads.
 */
using System.Collections.Generic;

namespace CommonHelper.License
{
	/// <summary>
	/// ComponentStructure
	/// </summary>
	public static class ComponentStructure
	{
    public static List<string> StandardPlugInDlls
		{
			get	                
			{
        // Built anew on each read, so a caller changing the list affects no other caller.
        return new List<string>{                  
                                  "CloudAdminCommon.dll",
                                  "PlugInRDP.dll",
                                  "PlugInHTTP.dll",
                                  "PlugInVNC.dll",
                                  "PlugInICA.dll",
                                  "PlugInSSHTelnet.dll",
                                  "PlugInExtApp.dll",
                                  "PlugInVMWare.dll"
                                };
			}
		}		
	}
}
