using System;
using System.Collections.Generic;
using System.Data;

namespace prileno.cysaNex
{
    public interface IDataAccess : IDisposable
    {
        bool CheckModuleInUse(VirtualEnvironmentType VEType);
        /// <summary>
        /// Copies the settings of SourceID onto NewItemID, recording Modifier as the one who made
        /// the change.
        /// </summary>
        bool CopySettings(int SourceID, int NewItemID, string Modifier);
        bool DeleteSettings(int ObjectID, VirtualEnvironmentType Type);
        VirtualEnvironment GetEnvironmentSessionAccount(int EnvironmentID, string Identity);
        int GetParentTemplateFolderID(int ObjectType);
        VirtualEnvironment GetVirtualEnvironment(int EnvironmentIndex, VirtualEnvironmentType VEType);
        DataSet GetVirtualObjectsWithSettings(int ObjectType);
        Dictionary<int, VirtualEnvironment> GetVirtualEnvironmentListWithSettings(int ObjectType);
        /// <summary>
        /// The returned DataSet must contain a "VESettings" table with SettingID, SettingValue and
        /// ObjectID columns; VESettingsHelper reads those by name.
        /// </summary>
        DataSet GetSettings(int ObjectID, VirtualEnvironmentType Type);
        Dictionary<VESettings, string> GetSettingsDictionary(int ObjectID, VirtualEnvironmentType Type);
        bool SetEnvironmentSessionAccount(int EnvironmentID, string Identity, string Username, string Password);

        /// <summary>
        /// Returns the int-string/string-string assigned VMs of the vAppTestConsole client server environment with the assignedVMIdentifier/Id as key.
        /// </summary>
        SortedList<int, Dictionary<string, string>> GetAssignedVirtualMachines(int EnvironmentID);

        /// <summary>
        /// Writes the value of a single VE setting.
        /// </summary>
        bool SetSetting(int ObjectID, VirtualEnvironmentType Type, ref VESettings SettingID, string SettingValue, string Modifier);

        /// <summary>
        /// Writes all VE settings in the defined DataSet.
        /// </summary>
        /// <param name="Settings">Dataset containing the Data to write.</param>
        bool SetSettings(int ObjectID, VirtualEnvironmentType Type, DataSet Settings);
    }
}
