/*
 * Fields for one access request: target system, account and application ids, duration, reason and
 * ticket data.
 */
namespace PlugInBeyond.DataObjects
{
    public class Request
    {
        public string AccessType;
        public int SystemID;
        public int AccountID;
        public int ApplicationID;
        public int DurationMinutes;
        public string Reason;
        public int AccessPolicyScheduleID;
        public string ConflictOption;
        public int TicketSystemID;
        public string TicketNumber;
        /// <summary>
        /// RotateOnCheckin is false unless set.
        /// </summary>
        public bool RotateOnCheckin;
    }
}
