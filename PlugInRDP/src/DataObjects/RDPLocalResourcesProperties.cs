/*
 * Holds which local resources an RDP session redirects, such as the clipboard, printers, drives,
 * smart cards and devices. It also holds the keyboard and audio modes and lists of chosen drives
 * and devices. Clone feeds the multi-edit flow, Equals compares the settings, and
 * CustomizeWithMultiEditTags copies tagged fields from another instance of the same type.
 */
using System;
using System.Collections.Generic;
using PlugInRDP.RDPControl;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    /// <summary>
    /// For binary serialization of this class to work, RdpDrive and RdpDevice, held in the lists
    /// below, must be serializable as well.
    /// </summary>
    [Serializable]
    public class RDPLocalResourcesProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// The explicit codes give the default OnlyInFullScreen the integer 2.
        /// </summary>
        public enum RDPKeyboardMode
        {
            ApplyLocally = 0,
            ApplyRemote = 1,
            OnlyInFullScreen = 2,
        }
        /// <summary>
        /// Playback has three codes: Redirect 0, PlayOnServer 1 and None 2, with Redirect as the
        /// default.
        /// </summary>
        public enum RDPRemoteAudioPlayback
        {
            Redirect = 0,
            PlayOnServer = 1,
            None = 2,
        }
        /// <summary>
        /// Recording has two codes, and the default is DoNotRecord (1).
        /// </summary>
        public enum RDPRemoteAudioRecording
        {
            RecordFromThisComputer = 0,
            DoNotRecord = 1,
        }
        /// <summary>
        /// By default only the clipboard and dynamic local drives are on; every other redirection
        /// flag starts off.
        /// </summary>
        public bool ClipBoard = true;
        public bool Printer = false;
        public bool Serial = false;
        public bool LocalDrives = false;
        public bool PlugAndPlayDevices = false;
        public bool VideoCams = false;
        public bool SmartCard = false;
        public bool Location = false;
        public bool WebAuthn = false;
        public bool AzureAdSso = false;
        public bool DynamicLocalDrives = true;
        public RDPRemoteAudioPlayback RemoteAudioPlayback = RDPRemoteAudioPlayback.Redirect;
        public RDPRemoteAudioRecording RemoteAudioRecording = RDPRemoteAudioRecording.DoNotRecord;
        public RDPKeyboardMode KeyboardMode = RDPKeyboardMode.OnlyInFullScreen;
        /// <summary>
        /// Both lists start empty rather than null, so code can add items without checking for null
        /// first.
        /// </summary>
        public List<RdpDrive> RdpDrives = new List<RdpDrive>();
        public List<RdpDevice> RdpDevices = new List<RdpDevice>();

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            // Null or another type returns false before any comparison.
            if (!(obj is RDPLocalResourcesProperties customizedProperties)) return false;

            return (ClipBoard.Equals(customizedProperties.ClipBoard)
                    && Serial.Equals(customizedProperties.Serial)
                    && Printer.Equals(customizedProperties.Printer)
                    && PlugAndPlayDevices.Equals(customizedProperties.PlugAndPlayDevices)
                    && VideoCams.Equals(customizedProperties.VideoCams)
                    && Location.Equals(customizedProperties.Location)
                    && SmartCard.Equals(customizedProperties.SmartCard)
                    && WebAuthn.Equals(customizedProperties.WebAuthn)
                    && AzureAdSso.Equals(customizedProperties.AzureAdSso)
                    && LocalDrives.Equals(customizedProperties.LocalDrives)
                    && DynamicLocalDrives.Equals(customizedProperties.DynamicLocalDrives)
                    && RdpDrives.Equals(customizedProperties.RdpDrives)
                    && KeyboardMode.Equals(customizedProperties.KeyboardMode)
                    && RemoteAudioPlayback.Equals(customizedProperties.RemoteAudioPlayback)
                    && RemoteAudioRecording.Equals(customizedProperties.RemoteAudioRecording));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // MemberwiseClone copies field values, so the clone and the original refer to the same
            // RdpDrives and RdpDevices list objects. A drive added through one is therefore seen
            // through the other.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A null or mismatched source is ignored; if the type matches, multiEditTags must be
            // non-null.
            if (customizedProperties is RDPLocalResourcesProperties)
            {
                RDPLocalResourcesProperties properties = (RDPLocalResourcesProperties)customizedProperties;

                // Tags are matched ordinally and do not always match the field names:
                // RdpApplyWindowsKeys sets KeyboardMode, and RdpRemoteAudio sets
                // RemoteAudioPlayback.
                if (multiEditTags.Contains("RdpApplyWindowsKeys"))
                {
                    KeyboardMode = properties.KeyboardMode;
                }

                if (multiEditTags.Contains("RdpRemoteAudio"))
                {
                    RemoteAudioPlayback = properties.RemoteAudioPlayback;
                }

                if (multiEditTags.Contains("RdpRemoteAudioRecording"))
                {
                    RemoteAudioRecording = properties.RemoteAudioRecording;
                }

                if (multiEditTags.Contains("RdpPrinter"))
                {
                    Printer = properties.Printer;
                }

                if (multiEditTags.Contains("RdpClipboard"))
                {
                    ClipBoard = properties.ClipBoard;
                }

                // The on/off flag and the chosen drives share one tag, so they are always copied
                // together and stay in step.
                if (multiEditTags.Contains("RdpLocalDrives"))
                {
                    LocalDrives = properties.LocalDrives;
                    // This assigns the source's list object itself, so afterwards both instances
                    // share one drive list.
                    RdpDrives = properties.RdpDrives;
                }

                if (multiEditTags.Contains("RdpPort"))
                {
                    Serial = properties.Serial;
                }

                if (multiEditTags.Contains("RdpSmartcard"))
                {
                    SmartCard = properties.SmartCard;
                }

                if (multiEditTags.Contains("RdpLocation"))
                {
                    Location = properties.Location;
                }

                if (multiEditTags.Contains("RdpWebAuthn"))
                {
                    WebAuthn = properties.WebAuthn;
                }

                // RdpAadSso is the tag for the AzureAdSso field.
                if (multiEditTags.Contains("RdpAadSso"))
                {
                    AzureAdSso = properties.AzureAdSso;
                }
            }
        }
        #endregion
    }
}
