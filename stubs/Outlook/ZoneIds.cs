// Stand-in for the Windows zone ids that TimeZoneInfo knows on Windows ("W. Europe Standard Time").
// Mono knows IANA names only, so the add-in's calls (in namespace ZalraZo) find this class first: an
// id the Outlook stand-in's TimeZones table knows gives its IANA zone, the rest goes to
// System.TimeZoneInfo as before.
using System;
using System.Collections.ObjectModel;

namespace ZalraZo
{
	public static class TimeZoneInfo
	{
		public static System.TimeZoneInfo Local { get { return System.TimeZoneInfo.Local; } }

		public static System.TimeZoneInfo FindSystemTimeZoneById(string id)
		{
			Microsoft.Office.Interop.Outlook.TimeZone known = Microsoft.Office.Interop.Outlook.TimeZones.Get(id);
			return string.Equals(known.ID, id, StringComparison.OrdinalIgnoreCase) ? known.info : System.TimeZoneInfo.FindSystemTimeZoneById(id);
		}

		public static DateTime ConvertTime(DateTime dateTime, System.TimeZoneInfo sourceTimeZone, System.TimeZoneInfo destinationTimeZone)
		{
			return System.TimeZoneInfo.ConvertTime(dateTime, sourceTimeZone, destinationTimeZone);
		}

		public static ReadOnlyCollection<System.TimeZoneInfo> GetSystemTimeZones()
		{
			return System.TimeZoneInfo.GetSystemTimeZones();
		}
	}
}
