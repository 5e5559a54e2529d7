/*
 * Holds one event record in public fields that callers set directly, with Clear to reset them and
 * Clone to copy them.
 */
using System;

namespace prileno.cysaNex
{
    public class VEEvent : ICloneable
    {
        public string EventDescription;
        public string Username;
        public string Target;
        public string TaskDescription;
        public DateTime EventTime;

        public VEEvent()
        {
        }

        public void Clear()
        {
            EventDescription = string.Empty;

            Target = string.Empty;

            TaskDescription = string.Empty;

            Username = string.Empty;

            // A fixed time rather than default(DateTime), so a cleared event differs from a new
            // one, whose strings are null and time is DateTime.MinValue.
            EventTime = new DateTime(1900, 1, 1);
        }

        public object Clone()
        {
            // Strings are immutable and DateTime is a value type, so copying the fields gives a
            // fully independent event.
            return new VEEvent
            {
                EventDescription = EventDescription,
                EventTime = EventTime,
                Target = Target,
                TaskDescription = TaskDescription,
                Username = Username
            };
        }
    }
}
