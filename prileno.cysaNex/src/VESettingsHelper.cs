/*
 * Loads one object's stored settings in the constructor and exposes them as a dictionary plus
 * derived values. The rows from IDataAccess.GetSettings are read once into VESettingValues, and
 * that dictionary is then used to fill the client-server VM identifier, its environment ID, and
 * the running task's ID, success event and environment ID. Finally one of the two property objects
 * is filled from the same DataSet, and which one depends on whether a create-template setting
 * exists. After construction nothing reloads; the public setters only replace values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.cysaNex
{
    public class VESettingsHelper
    {
        /// <summary>
        /// Passed to Enum.Parse so that a stored success event name matches however its letters are
        /// cased.
        /// </summary>
        private const bool IGNORE_CASE = true;

        public int VMDBIndex { get; set; }

        public IDataAccess DataAccess { get; set; }

        public Dictionary<VESettings, string> VESettingValues { get; set; }

        public PropertiesToCommit Properties4Clone { get; set; }

        public CreatePropertiesToCommit Properties4Create { get; set; }

        /// <summary>
        /// apBase VM Identifier
        /// </summary>
        public string VMIdentifier { get; set; }

        /// <summary>
        /// Env. ID of the configured apBase VM
        /// </summary>
        public int? VMEnvironmentId { get; set; }

        public string RunningTaskId { get; set; }

        public TaskSuccessEvent? RunningTaskFinalSuccessEvent { get; set; }

        public int? RunningTaskEnvironmentId { get; set; }

        /// <summary>
        /// dataAccess must not be null, and the returned DataSet needs a "VESettings" table with
        /// SettingID and SettingValue columns, or construction throws.
        /// </summary>
        public VESettingsHelper(int vmDBIndex, IDataAccess dataAccess, VirtualEnvironmentType environmentType)
        {
            this.VMDBIndex = vmDBIndex;
            this.DataAccess = dataAccess;

            this.VESettingValues = new Dictionary<VESettings, string>();

            this.Properties4Clone = new PropertiesToCommit(environmentType);
            this.Properties4Create = new CreatePropertiesToCommit(environmentType);

            var settings = dataAccess.GetSettings(vmDBIndex, environmentType);
            foreach (DataRow settingRow in settings.Tables["VESettings"].Rows)
            {
                // This cast unboxes, so the column must hold the enum's underlying type; another
                // numeric type throws InvalidCastException.
                var settingID = (VESettings)settingRow["SettingID"];
                // A DBNull value becomes an empty string here.
                var settingValue = settingRow["SettingValue"].ToString();

                // Rows for run-once commands never enter the dictionary, so that key is never
                // found in VESettingValues.
                if (settingID != VESettings.GuestCustomizationRunOnceCommands)
                {
                    // With duplicate setting IDs the first row wins; later ones are skipped
                    // instead of making Add throw.
                    if (this.VESettingValues.ContainsKey(settingID) == false)
                    {
                        this.VESettingValues.Add(settingID, settingValue);
                    }
                }
            }

            this.VMIdentifier = string.Empty;
            if (this.VESettingValues.ContainsKey(VESettings.ClientServerVMIdentifier))
            {
                this.VMIdentifier = this.VESettingValues[VESettings.ClientServerVMIdentifier];
            }

            this.VMEnvironmentId = null;
            // The environment ID counts only when a VM identifier is set; a non-numeric value
            // makes Convert.ToInt32 throw FormatException.
            if (!string.IsNullOrEmpty(this.VMIdentifier) && this.VESettingValues.ContainsKey(VESettings.ClientServerEnvironmentID))
            {
                var clientServerEnvironmentId = this.VESettingValues[VESettings.ClientServerEnvironmentID];
                if (!string.IsNullOrEmpty(clientServerEnvironmentId))
                {
                    this.VMEnvironmentId = Convert.ToInt32(clientServerEnvironmentId);
                }
            }

            this.RunningTaskId = string.Empty;
            if (this.VESettingValues.ContainsKey(VESettings.ClientServerCreateTaskID))
            {
                this.RunningTaskId = this.VESettingValues[VESettings.ClientServerCreateTaskID];
            }

            // If the key is missing, RunningTaskFinalSuccessEvent stays null; an unknown name
            // makes Enum.Parse throw ArgumentException.
            if (this.VESettingValues.ContainsKey(VESettings.ClientServerCreateTaskSuccessEvent))
            {
                var taskSuccessEvent = this.VESettingValues[VESettings.ClientServerCreateTaskSuccessEvent];
                if (string.IsNullOrEmpty(taskSuccessEvent))
                {
                    this.RunningTaskFinalSuccessEvent = null;
                }
                else
                {
                    this.RunningTaskFinalSuccessEvent = (TaskSuccessEvent)Enum.Parse(typeof(TaskSuccessEvent), taskSuccessEvent, IGNORE_CASE);
                }
            }

            this.RunningTaskEnvironmentId = null;
            // The same environment setting feeds both IDs: with an empty identifier, task ID "42"
            // and environment "7", VMEnvironmentId stays null while RunningTaskEnvironmentId
            // becomes 7.
            if (!string.IsNullOrEmpty(this.RunningTaskId) && this.VESettingValues.ContainsKey(VESettings.ClientServerEnvironmentID))
            {
                var environmentId = this.VESettingValues[VESettings.ClientServerEnvironmentID];
                if (!string.IsNullOrEmpty(environmentId))
                {
                    this.RunningTaskEnvironmentId = Convert.ToInt32(environmentId);
                }
            }

            // Only the key's presence matters, not its value; the create path gets the whole
            // DataSet, the clone path only the filtered rows.
            if (this.VESettingValues.ContainsKey(VESettings.CreateTemplateSettings))
            {
                this.Properties4Create.LoadProperties(settings);
                this.Properties4Create.TreenodeItemID = vmDBIndex;
            }
            else
            {
                // For vmDBIndex 12 the filter reads "ObjectID=12", so only rows of this object
                // reach the clone properties.
                this.Properties4Clone.LoadProperties(settings.Tables["VESettings"].Select("ObjectID=" + Conversions.ToString(vmDBIndex)));
                this.Properties4Clone.TreenodeItemID = vmDBIndex;
            }
        }
    }
}
