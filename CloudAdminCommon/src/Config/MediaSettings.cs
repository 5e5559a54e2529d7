using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Screenshot and video recording options of the user (UserSettings_Media).
    /// </summary>
    [Serializable]
    public class MediaSettings
    {
        public bool CopyScreenshotToClipboard { get; set; }
        public bool ShowConfirmationDialog { get; set; } = true;
        public bool DefaultLocationScreenshot { get; set; } = true;
        public string CustomLocationScreenshot { get; set; } = string.Empty;
        public bool DefaultLocationVideos { get; set; } = true;
        public string CustomLocationVideos { get; set; } = string.Empty;
        /// <summary>Index of the video codec (0 DivX, 1 MPEG-4 V2, ...).</summary>
        public int Codec { get; set; }
        public int Quality { get; set; } = 70;
        public int FramesPerSecond { get; set; } = 10;
        public int VideoRecordingResolutionWidth { get; set; }
        public int VideoRecordingResolutionHeight { get; set; }
    }
}
