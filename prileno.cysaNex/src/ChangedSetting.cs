/*
 * Records one setting change as an ID, name, old and new values and a log flag. Optional display
 * strings for the log fall back to the raw values when they are null or empty.
 */
using System;

namespace prileno.cysaNex
{
	public class ChangedSetting : ICloneable
	{
		private string m_strDisplayOld;

		private string m_strDisplayNew;

		public VESettings SettingID;

		public bool WriteLog;

		public string SettingName;

		public string OldValue;

		public string NewValue;

		public string NewLogValue
		{
			get
			{
				// On read, a null or empty display string is replaced by NewValue and kept. Once a
				// non-empty NewValue is stored here, later changes to NewValue no longer show.
				if (m_strDisplayNew == null || checked(m_strDisplayNew.Length) == 0)
				{
					m_strDisplayNew = NewValue;
				}

				return m_strDisplayNew;
			}
			set
			{
				m_strDisplayNew = value;
			}
		}

		public string OldLogValue
		{
			get
			{
				if (m_strDisplayOld == null || checked(m_strDisplayOld.Length) == 0)
				{
					m_strDisplayOld = OldValue;
				}

				return m_strDisplayOld;
			}
			set
			{
				m_strDisplayOld = value;
			}
		}

		public ChangedSetting()
		{
			SetProperties(VESettings.None, string.Empty, string.Empty, string.Empty, LogIt: false);
		}

		public ChangedSetting(VESettings ID, string Name, string Old, string CurrentValue, bool LogIt)
		{
			SetProperties(ID, Name, Old, CurrentValue, LogIt);
		}

		public object Clone()
		{
			// Reading the log properties copies their fallbacks into the clone as explicit display
			// strings.
			return new ChangedSetting(SettingID, SettingName, OldValue, NewValue, WriteLog)
			{
				OldLogValue = OldLogValue,
				NewLogValue = NewLogValue
			};
		}

		public void SetProperties(VESettings ID, string Name, string Old, string CurrentValue, bool LogIt)
		{
			SettingID = ID;
			SettingName = Name;
			WriteLog = LogIt;
			OldValue = Old;
			NewValue = CurrentValue;
		}
	}
}
