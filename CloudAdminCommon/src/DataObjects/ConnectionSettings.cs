/*
 * Holds the user's connection options as a serializable object with defaults in its initializers;
 * ConnectionSettingsControl shows each readable and writable bool, string, int, float or enum
 * property as one row. The three nested enums feed that page's drop-down lists, which list their
 * members in declared order. A member without an initializer starts at its type's default: false,
 * zero or an enum's first member.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Connection options of the user (UserSettings_Connections).
    /// </summary>
    [Serializable]
    public class ConnectionSettings
    {
        /// <summary>What the tooltip of a connection in the navigation tree shows.</summary>
        public enum HoverConnectionTooltip
        {
            /// <summary>
            /// None, the first member, is not the starting value here: ConnectionTooltip is
            /// initialized to Destination.
            /// </summary>
            None,
            Destination,
            DestinationDescription,
            IP,
            IPDescription,
            Protocol,
            ProtocolDescription,
            ProtocolDestination,
            ProtocolDestinationDescription,
            ProtocolIPDescription,
            CheckoutData,
            ClosedByUserData,
            DescriptionAndCheckoutData
        }
        
        /// <summary>What happens when a connection fails.</summary>
        public enum RetryConnectFailedTypes
        {
            /// <summary>
            /// As the first member this is the value RetryConnectFails has in a fresh object.
            /// </summary>
            ShowReconnectButton,
            AskForReconnect,
            AutomaticReconnect
        }
        
        /// <summary>Program that runs SSH and Telnet connections.</summary>
        public enum SSHTool
        {
            /// <summary>
            /// First member, so ToolForSSH starts here.
            /// </summary>
            PlinkEmbedded,
            Putty
        }
        
        public bool AutoDisconnectWhenProgramEnds { get; set; }
        public bool ClickOnTabSelectItemInTreeView { get; set; }
        public bool SelectConnectedTabWhenSelectTreeView { get; set; }
        public HoverConnectionTooltip ConnectionTooltip { get; set; } = HoverConnectionTooltip.Destination;
        public bool DeactivateDocking { get; set; }
        public bool DoNotShowConnectedIconInTreeView { get; set; }
        public bool ImproveSpeedWhenConnecting { get; set; }
        public bool LeaveTabOpenOnLogoff { get; set; }
        /// <summary>
        /// Both history limits start at 10, while MaximumOpenConnections has no initializer and
        /// starts at zero.
        /// </summary>
        public int MaxLastConnectedItems { get; set; } = 10;
        public int MaxLastDisconnectedItems { get; set; } = 10;
        public int MaximumOpenConnections { get; set; }
        public bool PreventMultipleConnections { get; set; }
        public bool OnReconnectUseAssignedCreds { get; set; }
        public bool OnReconnectUseRdpReconnect { get; set; }
        public bool ReconnectUseSameWindow { get; set; }
        public bool UseCustomizedPositionOnReconnect { get; set; }
        public bool PinConnectionBarInFullscreen { get; set; }
        public bool ShowLocalTaskbarFullscreen { get; set; }
        public bool RestoreSessionsOnStart { get; set; }
        public bool RestoreSessionsWithoutPrompt { get; set; }
        public bool RestoreQcSessions { get; set; }
        public bool ShowRestoreConnectionList { get; set; }
        public RetryConnectFailedTypes RetryConnectFails { get; set; }
        public int RetryMaxAttempts { get; set; } = 3;
        /// <summary>Return codes (separated by ';') after which a connection is retried.</summary>
        public string RetryReturnCodes { get; set; } = string.Empty;
        /// <summary>Seconds between two attempts.</summary>
        public int RetryWaitTime { get; set; } = 5;
        /// <summary>Milliseconds between two pages of the rotating overview.</summary>
        public int RotatingOverviewInterval { get; set; } = 5000;
        public bool SaveWindowPosition { get; set; }
        public int SessionRefreshInterval { get; set; }
        public bool SupressJavaScriptMessages { get; set; }
        public int ThumbnailRefreshInterval { get; set; } = 5000;
        /// <summary>
        /// This property gets a row on the settings page only if ThumbnailSize is an enum, since
        /// the page skips other types.
        /// </summary>
        public ThumbnailSize ThumbnailSize { get; set; }
        public SSHTool ToolForSSH { get; set; }
    }
}
