/*
 * Holds one alarm record in public fields that callers set directly, with Clear to reset them and
 * Clone to copy them.
 */
using System;

namespace prileno.cysaNex
{
    public class VEAlarm : ICloneable
    {
        public string AlarmName;
        public string AlarmDescription;
        public string Username;
        public string Target;
        public DateTime AlarmTime;

        public VEAlarm()
        {
        }

        public void Clear()
        {
            AlarmName = string.Empty;

            AlarmDescription = string.Empty;

            Target = string.Empty;

            Username = string.Empty;

            // A fixed time rather than default(DateTime), so a cleared alarm differs from a new
            // one, whose strings are null and time is DateTime.MinValue.
            AlarmTime = new DateTime(1900, 1, 1);
        }

        public object Clone()
        {
            // Strings are immutable and DateTime is a value type, so copying the fields gives a
            // fully independent alarm.
            return new VEAlarm
            {
                AlarmName = AlarmName,
                AlarmDescription = AlarmDescription,
                AlarmTime = AlarmTime,
                Target = Target,
                Username = Username
            };
        }
    }
}
