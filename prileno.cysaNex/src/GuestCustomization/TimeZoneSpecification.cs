/*
 * Holds a fixed, lazily built table of 75 time zones, each pairing a name, a label that starts
 * with its GMT offset, and an integer index, and lets callers look an entry up by index or by
 * name. Both static GetTimeZone overloads build the shared static list on first use through
 * InitializeClass, then only read it. Entries cannot be changed from outside, since Index and Name
 * have only getters and the fields are set once in the constructor. A lookup that matches nothing
 * returns null rather than throwing, so callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace prileno.cysaNex.GuestCustomization {
    /// <summary>
    /// Each instance is one row of the table. The public constructor lets other code create rows,
    /// but GetTimeZone never finds them because both lookups scan only the private list filled by
    /// InitializeClass.
    /// </summary>
    public class TimeZoneSpecification 
    {
        /// <summary>
        /// Key matched by GetTimeZone(int). It is unique across the built-in rows, so the first
        /// match the scan finds is the only one.
        /// </summary>
        private int m_Index;
        private string m_Name;
        /// <summary>
        /// Offset-prefixed label such as "(GMT+05:30) ..."; it is set only by the constructor and
        /// neither Index nor Name returns it.
        /// </summary>
        private string m_DisplayName;
        /// <summary>
        /// Shared by every lookup. It stays null until the first GetTimeZone call runs
        /// InitializeClass, and from then on it holds the same 75 rows, because InitializeClass is
        /// only reached while it is null.
        /// </summary>
        private static List<TimeZoneSpecification> m_TimeZoneList;
        /// <summary>
        /// Scans the shared list in order comparing Index and stops at the first hit. For example,
        /// GetTimeZone(95) returns the "Central Europe Standard Time" row, while GetTimeZone(12),
        /// which no row uses, returns null.
        /// </summary>
        public static TimeZoneSpecification GetTimeZone(int tzIndex)
        {
            TimeZoneSpecification oReturn = null;
            // Lazy build. Without this check, GetEnumerator below would be called on a null list
            // and throw.
            if ((m_TimeZoneList == null))
            {
                InitializeClass();
            }
            // If no row matches, the loop runs to the end and oReturn keeps its initial null. On a
            // match, the break leaves the loop with oReturn already set.
            List<TimeZoneSpecification>.Enumerator enumerator = m_TimeZoneList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if ((enumerator.Current.Index == tzIndex))
                {
                    oReturn = enumerator.Current;
                    break;
                }
            }
            return oReturn;
        }
        /// <summary>
        /// Replaces m_TimeZoneList with a new list and fills it in declaration order, grouped by
        /// GMT offset rather than sorted by index. Lookups scan the whole list, so the order does
        /// not change results while indexes and names stay unique. A row added with an existing
        /// index or name would be unreachable, because both lookups return the first match.
        /// </summary>
        private static void InitializeClass()
        {
            m_TimeZoneList = new List<TimeZoneSpecification>();

            m_TimeZoneList.Add(new TimeZoneSpecification("Greenwich Standard Time", "(GMT) Casablanca, Monrovia", 90));
            m_TimeZoneList.Add(new TimeZoneSpecification("GMT Standard Time", "(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London", 85));
            m_TimeZoneList.Add(new TimeZoneSpecification("W. Europe Standard Time", "(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", 110));
            // C# has no octal literals, so a leading zero as in 095 is plain decimal and this
            // row's index is 95.
            m_TimeZoneList.Add(new TimeZoneSpecification("Central Europe Standard Time", "(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague", 095));
            m_TimeZoneList.Add(new TimeZoneSpecification("Romance Standard Time", "(GMT+01:00) Brussels, Copenhagen, Madrid, Paris", 105));
            m_TimeZoneList.Add(new TimeZoneSpecification("Central European Standard Time", "(GMT+01:00) Sarajevo, Skopje, Warsaw, Zagreb", 100));
            m_TimeZoneList.Add(new TimeZoneSpecification("W. Central Africa Standard Time", "(GMT+01:00) West Central Africa", 113));
            m_TimeZoneList.Add(new TimeZoneSpecification("GTB Standard Time", "(GMT+02:00) Athens, Istanbul, Minsk", 130));
            m_TimeZoneList.Add(new TimeZoneSpecification("E. Europe Standard Time", "(GMT+02:00) Bucharest", 115));
            m_TimeZoneList.Add(new TimeZoneSpecification("Egypt Standard Time", "(GMT+02:00) Cairo", 120));
            m_TimeZoneList.Add(new TimeZoneSpecification("South Africa Standard Time", "(GMT+02:00) Harare, Pretoria", 140));
            m_TimeZoneList.Add(new TimeZoneSpecification("FLE Standard Time", "(GMT+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius", 125));
            m_TimeZoneList.Add(new TimeZoneSpecification("Israel Standard Time", "(GMT+02:00) Jerusalem", 135));
            m_TimeZoneList.Add(new TimeZoneSpecification("Arabic Standard Time", "(GMT+03:00) Baghdad", 158));
            m_TimeZoneList.Add(new TimeZoneSpecification("Arab Standard Time", "(GMT+03:00) Kuwait, Riyadh", 150));
            m_TimeZoneList.Add(new TimeZoneSpecification("Russian Standard Time", "(GMT+03:00) Moscow, St. Petersburg, Volgograd", 145));
            m_TimeZoneList.Add(new TimeZoneSpecification("E. Africa Standard Time", "(GMT+03:00) Nairobi", 155));
            m_TimeZoneList.Add(new TimeZoneSpecification("Iran Standard Time", "(GMT+03:30) Tehran", 160));
            m_TimeZoneList.Add(new TimeZoneSpecification("Arabian Standard Time", "(GMT+04:00) Abu Dhabi, Muscat", 165));
            m_TimeZoneList.Add(new TimeZoneSpecification("Caucasus Standard Time", "(GMT+04:00) Baku, Tbilisi, Yerevan", 170));
            m_TimeZoneList.Add(new TimeZoneSpecification("Afghanistan Standard Time", "(GMT+04:30) Kabul", 175));
            m_TimeZoneList.Add(new TimeZoneSpecification("Ekaterinburg Standard Time", "(GMT+05:00) Ekaterinburg", 180));
            m_TimeZoneList.Add(new TimeZoneSpecification("West Asia Standard Time", "(GMT+05:00) Islamabad, Karachi, Tashkent", 185));
            m_TimeZoneList.Add(new TimeZoneSpecification("India Standard Time", "(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", 190));
            m_TimeZoneList.Add(new TimeZoneSpecification("Nepal Standard Time", "(GMT+05:45) Kathmandu", 193));
            m_TimeZoneList.Add(new TimeZoneSpecification("N. Central Asia Standard Time", "(GMT+06:00) Almaty, Novosibirsk", 201));
            m_TimeZoneList.Add(new TimeZoneSpecification("Central Asia Standard Time", "(GMT+06:00) Astana, Dhaka", 195));
            m_TimeZoneList.Add(new TimeZoneSpecification("Sri Lanka Standard Time", "(GMT+06:00) Sri Jayawardenepura", 200));
            m_TimeZoneList.Add(new TimeZoneSpecification("Myanmar Standard Time", "(GMT+06:30) Rangoon", 203));
            m_TimeZoneList.Add(new TimeZoneSpecification("SE Asia Standard Time", "(GMT+07:00) Bangkok, Hanoi, Jakarta", 205));
            m_TimeZoneList.Add(new TimeZoneSpecification("North Asia Standard Time", "(GMT+07:00) Krasnoyarsk", 207));
            m_TimeZoneList.Add(new TimeZoneSpecification("China Standard Time", "(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi", 210));
            m_TimeZoneList.Add(new TimeZoneSpecification("North Asia East Standard Time", "(GMT+08:00) Irkutsk, Ulaan Bataar", 227));
            m_TimeZoneList.Add(new TimeZoneSpecification("Singapore Standard Time", "(GMT+08:00) Kuala Lumpur, Singapore", 215));
            m_TimeZoneList.Add(new TimeZoneSpecification("W. Australia Standard Time", "(GMT+08:00) Perth", 225));
            m_TimeZoneList.Add(new TimeZoneSpecification("Taipei Standard Time", "(GMT+08:00) Taipei", 220));
            m_TimeZoneList.Add(new TimeZoneSpecification("Tokyo Standard Time", "(GMT+09:00) Osaka, Sapporo, Tokyo", 235));
            m_TimeZoneList.Add(new TimeZoneSpecification("Korea Standard Time", "(GMT+09:00) Seoul", 230));
            m_TimeZoneList.Add(new TimeZoneSpecification("Yakutsk Standard Time", "(GMT+09:00) Yakutsk", 240));
            m_TimeZoneList.Add(new TimeZoneSpecification("Cen. Australia Standard Time", "(GMT+09:30) Adelaide", 250));
            m_TimeZoneList.Add(new TimeZoneSpecification("AUS Central Standard Time", "(GMT+09:30) Darwin", 245));
            m_TimeZoneList.Add(new TimeZoneSpecification("E. Australia Standard Time", "(GMT+10:00) Brisbane", 260));
            m_TimeZoneList.Add(new TimeZoneSpecification("AUS Eastern Standard Time", "(GMT+10:00) Canberra, Melbourne, Sydney", 255));
            m_TimeZoneList.Add(new TimeZoneSpecification("West Pacific Standard Time", "(GMT+10:00) Guam, Port Moresby", 275));
            m_TimeZoneList.Add(new TimeZoneSpecification("Tasmania Standard Time", "(GMT+10:00) Hobart", 265));
            m_TimeZoneList.Add(new TimeZoneSpecification("Vladivostok Standard Time", "(GMT+10:00) Vladivostok", 270));
            m_TimeZoneList.Add(new TimeZoneSpecification("Central Pacific Standard Time", "(GMT+11:00) Magadan, Solomon Is., New Caledonia", 280));
            m_TimeZoneList.Add(new TimeZoneSpecification("New Zealand Standard Time", "(GMT+12:00) Auckland, Wellington", 290));
            m_TimeZoneList.Add(new TimeZoneSpecification("Fiji Standard Time", "(GMT+12:00) Fiji, Kamchatka, Marshall Is.", 285));
            m_TimeZoneList.Add(new TimeZoneSpecification("Tonga Standard Time", "(GMT+13:00) Nuku'alofa", 300));
            // Rows with negative GMT offsets come after the positive ones. The lowest index, 0, is
            // on the last row.
            m_TimeZoneList.Add(new TimeZoneSpecification("Azores Standard Time", "(GMT-01:00) Azores", 80));
            m_TimeZoneList.Add(new TimeZoneSpecification("Cape Verde Standard Time", "(GMT-01:00) Cape Verde Is.", 83));
            m_TimeZoneList.Add(new TimeZoneSpecification("Mid-Atlantic Standard Time", "(GMT-02:00) Mid-Atlantic", 75));
            m_TimeZoneList.Add(new TimeZoneSpecification("E. South America Standard Time", "(GMT-03:00) Brasilia", 65));
            m_TimeZoneList.Add(new TimeZoneSpecification("SA Eastern Standard Time", "(GMT-03:00) Buenos Aires, Georgetown", 70));
            m_TimeZoneList.Add(new TimeZoneSpecification("Greenland Standard Time", "(GMT-03:00) Greenland", 73));
            m_TimeZoneList.Add(new TimeZoneSpecification("Newfoundland Standard Time", "(GMT-03:30) Newfoundland", 60));
            m_TimeZoneList.Add(new TimeZoneSpecification("Atlantic Standard Time", "(GMT-04:00) Atlantic Time (Canada)", 050));
            m_TimeZoneList.Add(new TimeZoneSpecification("SA Western Standard Time", "(GMT-04:00) Caracas, La Paz", 055));
            m_TimeZoneList.Add(new TimeZoneSpecification("Pacific SA Standard Time", "(GMT-04:00) Santiago", 056));
            m_TimeZoneList.Add(new TimeZoneSpecification("SA Pacific Standard Time", "(GMT-05:00) Bogota, Lima, Quito", 045));
            m_TimeZoneList.Add(new TimeZoneSpecification("Eastern Standard Time", "(GMT-05:00) Eastern Time (US and Canada)", 035));
            m_TimeZoneList.Add(new TimeZoneSpecification("US Eastern Standard Time", "(GMT-05:00) Indiana (East)", 040));
            m_TimeZoneList.Add(new TimeZoneSpecification("Central America Standard Time", "(GMT-06:00) Central America", 033));
            m_TimeZoneList.Add(new TimeZoneSpecification("Central Standard Time", "(GMT-06:00) Central Time (US, Canada)", 020));
            m_TimeZoneList.Add(new TimeZoneSpecification("Mexico Standard Time", "(GMT-06:00) Guadalajara, Mexico City, Monterrey - Old", 030));
            m_TimeZoneList.Add(new TimeZoneSpecification("Canada Central Standard Time", "(GMT-06:00) Saskatchewan", 025));
            m_TimeZoneList.Add(new TimeZoneSpecification("US Mountain Standard Time", "(GMT-07:00) Arizona", 015));
            m_TimeZoneList.Add(new TimeZoneSpecification("Mexico Standard Time 2", "(GMT-07:00) Chihuahua, La Paz, Mazatlan - Old", 013));
            m_TimeZoneList.Add(new TimeZoneSpecification("Mountain Standard Time", "(GMT-07:00) Mountain Time (US, Canada)", 010));
            m_TimeZoneList.Add(new TimeZoneSpecification("Pacific Standard Time", "(GMT-08:00) Pacific Time (US, Canada), Tijuana", 004));
            m_TimeZoneList.Add(new TimeZoneSpecification("Alaskan Standard Time", "(GMT-09:00) Alaska", 003));
            m_TimeZoneList.Add(new TimeZoneSpecification("Hawaiian Standard Time", "(GMT-10:00) Hawaii", 002));
            m_TimeZoneList.Add(new TimeZoneSpecification("Samoa Standard Time", "(GMT-11:00) Midway Island, Samoa", 001));
            m_TimeZoneList.Add(new TimeZoneSpecification("Dateline Standard Time", "(GMT-12:00) International Date Line West", 000));
        }

        /// <summary>
        /// Stores the values as given with no checks, so null strings and any integer index are
        /// accepted.
        /// </summary>
        public TimeZoneSpecification(string name, string displayName, int index)
        {
            this.m_Index = index;
            this.m_Name = name;
            this.m_DisplayName = displayName;
        }

        /// <summary>
        /// No setter, so a row's lookup key cannot change after construction, and neither can the
        /// Name matched by the string overload.
        /// </summary>
        public int Index
        {
            get { return this.m_Index; }
        }

        public string Name
        {
            get { return this.m_Name; }
        }

        /// <summary>
        /// Returns the entry whose Name equals tzName, or null.
        /// </summary>
        public static TimeZoneSpecification GetTimeZone(string tzName)
        {
            // Same lazy build as the integer overload; whichever overload is called first creates
            // the table.
            if ((m_TimeZoneList == null))
            {
                InitializeClass();
            }
            // List.Find returns the first row for which the predicate holds, or null when none
            // does. String == is an ordinal, case-sensitive comparison, so "pacific standard time"
            // finds nothing. A null tzName matches no row, because every built-in Name is
            // non-null.
            return m_TimeZoneList.Find(tz => tz.Name == tzName);
        }
    }

}
