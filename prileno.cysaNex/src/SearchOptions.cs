/*
 * Byte-backed search codes grouped by tens: views 1–3, entity scope 10–11, result counts 20–22,
 * time ranges 30–35, and keys 200–206.
 */
namespace prileno.cysaNex
{
	public enum SearchOptions : byte
	{
		Unknown = 0,
		View_Tasks = 1,
		View_Events = 2,
		View_Alarms = 3,
		Entities_All = 10,
		Entities_OnlyObject = 11,
		Number_20 = 20,
		/// <summary>
		/// Values are codes, not counts: Number_50 is 21 and Number_200 is 22.
		/// </summary>
		Number_50 = 21,
		Number_200 = 22,
		TR_LastHour = 30,
		TR_Last3Hours = 31,
		TR_Last12Hours = 32,
		TR_Last24Hours = 33,
		TR_LastWeek = 34,
		TR_Last4Weeks = 35,
		TimeRangeStart = 200,
		TimeRangeEnd = 201,
		ViewType = 202,
		Entities = 203,
		Numbers = 204,
		ItemIdentifier = 205,
		ItemType = 206
	}
}
