// Stands in for the enumerations and event types of the Citrix ICA client ActiveX's type library
// (namespaces WFICALib and AxWFICALib): the members the ICA plug-in uses.
namespace WFICALib
{
    public enum ICAColorDepth { Color16, Color256, Color16Bit, Color24Bit }

    public enum ICASoundQuality { SoundQualityNone, SoundQualityLow, SoundQualityMedium, SoundQualityHigh }
}

namespace AxWFICALib
{
    /// <summary>A click into the client's window.</summary>
    public class _IICAClientEvents_OnClickEvent : System.EventArgs
    {
    }

    public delegate void _IICAClientEvents_OnClickEventHandler(object sender, _IICAClientEvents_OnClickEvent e);
}
