/*
 * Plain property holders describing what a request needs before it can proceed: a reason, dual
 * control, ticketing and connection section, each with its own Required flag. None of the classes
 * hold logic.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// Has no members, so an instance carries no data.
    /// </summary>
    public class AdditionalInformationParams
    {
    }

    public class Connection
    {
        public List<object> ConnectionUserParameters { get; set; }
        public bool Required { get; set; }
    }

    /// <summary>
    /// Dual-control section; FromTime and ToTime are longs, and the two request-state members sit
    /// beside the time-frame and multiple-access switches.
    /// </summary>
    public class DualControl
    {
        public object ConfirmedConnectionComponentID { get; set; }
        public bool ExistingNonConfirmedRequest { get; set; }
        public string RequestID { get; set; }
        public bool IsMultiLevel { get; set; }
        public int TotalConfirmers { get; set; }
        public string AccountDescriptor { get; set; }
        public bool ForceTimeframe { get; set; }
        public bool ForceMultipleAccess { get; set; }
        public bool DefaultMultipleAccess { get; set; }
        public long FromTime { get; set; }
        public long ToTime { get; set; }
        public int DefaultTimeFrame { get; set; }
        public int MaxTimeFrame { get; set; }
        public bool AllowTimeframe { get; set; }
        public bool AllowMultipleAccess { get; set; }
        public bool ShowAdditionalInformation { get; set; }
        public AdditionalInformationParams AdditionalInformationParams { get; set; }
        public bool Required { get; set; }
    }

    public class Reason
    {
        public bool AllowFreeText { get; set; }
        public List<object> preDefinedReasons { get; set; }
        public bool Required { get; set; }
    }

    /// <summary>
    /// Root of the structure. Each section property starts null until it is set, so a caller must
    /// check a section before reading its Required flag.
    /// </summary>
    public class RequestPrerequisitesRoot
    {
        public Reason Reason { get; set; }
        public DualControl DualControl { get; set; }
        public Ticketing Ticketing { get; set; }
        public Connection Connection { get; set; }
        public bool Required { get; set; }
    }

    public class Ticketing
    {
        public List<object> TicketingSystems { get; set; }
        public bool SkipDualControlPossible { get; set; }
        public bool Required { get; set; }
    }
}
