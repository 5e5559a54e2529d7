/*
 * Audio quality levels 0–3, matched by position to the audio combo box items.
 */
using CloudAdminAPI.Interfaces;
namespace PlugInICA.DataObjects
{
    public enum ICARemoteAudioTypes
    {
        None,
        Low,
        Medium,
        High
    }
}
