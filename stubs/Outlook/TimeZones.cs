// Stand-in for the Outlook object model (Outlook is the host program; no registry serves it):
// Application.TimeZones. Outlook names zones by their Windows ids; Mono knows only IANA names,
// so a small table maps the Windows ids the add-in uses to IANA zones (then
// TimeZoneInfo.FindSystemTimeZoneById, then UTC).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
	public class TimeZones : IEnumerable
	{
		const string Table =
			"AUS Central Standard Time=Australia/Darwin|AUS Eastern Standard Time=Australia/Sydney|Afghanistan Standard Time=Asia/Kabul|" +
			"Alaskan Standard Time=America/Anchorage|Arab Standard Time=Asia/Riyadh|Arabian Standard Time=Asia/Dubai|Arabic Standard Time=Asia/Baghdad|" +
			"Argentina Standard Time=America/Argentina/Buenos_Aires|Atlantic Standard Time=America/Halifax|Azores Standard Time=Atlantic/Azores|" +
			"Bangladesh Standard Time=Asia/Dhaka|Belarus Standard Time=Europe/Minsk|Cape Verde Standard Time=Atlantic/Cape_Verde|" +
			"Caucasus Standard Time=Asia/Yerevan|Cen. Australia Standard Time=Australia/Adelaide|Central America Standard Time=America/Guatemala|" +
			"Central Asia Standard Time=Asia/Almaty|Central Brazilian Standard Time=America/Cuiaba|Central Europe Standard Time=Europe/Budapest|" +
			"Central European Standard Time=Europe/Warsaw|Central Pacific Standard Time=Pacific/Guadalcanal|Central Standard Time=America/Chicago|" +
			"Central Standard Time (Mexico)=America/Mexico_City|China Standard Time=Asia/Shanghai|E. Africa Standard Time=Africa/Nairobi|" +
			"E. Australia Standard Time=Australia/Brisbane|E. Europe Standard Time=Europe/Chisinau|E. South America Standard Time=America/Sao_Paulo|" +
			"Eastern Standard Time=America/New_York|Egypt Standard Time=Africa/Cairo|Ekaterinburg Standard Time=Asia/Yekaterinburg|" +
			"FLE Standard Time=Europe/Kiev|Fiji Standard Time=Pacific/Fiji|GMT Standard Time=Europe/London|GTB Standard Time=Europe/Bucharest|" +
			"Georgian Standard Time=Asia/Tbilisi|Greenland Standard Time=America/Godthab|Greenwich Standard Time=Atlantic/Reykjavik|" +
			"Hawaiian Standard Time=Pacific/Honolulu|India Standard Time=Asia/Kolkata|Iran Standard Time=Asia/Tehran|Israel Standard Time=Asia/Jerusalem|" +
			"Jordan Standard Time=Asia/Amman|Kaliningrad Standard Time=Europe/Kaliningrad|Korea Standard Time=Asia/Seoul|Magadan Standard Time=Asia/Magadan|" +
			"Mauritius Standard Time=Indian/Mauritius|Mid-Atlantic Standard Time=Etc/GMT+2|Middle East Standard Time=Asia/Beirut|" +
			"Montevideo Standard Time=America/Montevideo|Morocco Standard Time=Africa/Casablanca|Mountain Standard Time=America/Denver|" +
			"Mountain Standard Time (Mexico)=America/Chihuahua|Myanmar Standard Time=Asia/Rangoon|N. Central Asia Standard Time=Asia/Novosibirsk|" +
			"Namibia Standard Time=Africa/Windhoek|Nepal Standard Time=Asia/Kathmandu|New Zealand Standard Time=Pacific/Auckland|" +
			"Newfoundland Standard Time=America/St_Johns|North Asia East Standard Time=Asia/Irkutsk|North Asia Standard Time=Asia/Krasnoyarsk|" +
			"North Korea Standard Time=Asia/Pyongyang|Pacific SA Standard Time=America/Santiago|Pacific Standard Time=America/Los_Angeles|" +
			"Pacific Standard Time (Mexico)=America/Tijuana|Pakistan Standard Time=Asia/Karachi|Paraguay Standard Time=America/Asuncion|" +
			"Romance Standard Time=Europe/Paris|Russia Time Zone 1=Europe/Kaliningrad|Russia Time Zone 2=Europe/Moscow|Russia Time Zone 3=Europe/Samara|" +
			"Russia Time Zone 4=Asia/Yekaterinburg|Russia Time Zone 5=Asia/Omsk|Russia Time Zone 6=Asia/Krasnoyarsk|Russia Time Zone 7=Asia/Irkutsk|" +
			"Russia Time Zone 8=Asia/Yakutsk|Russia Time Zone 9=Asia/Vladivostok|Russia Time Zone 10=Asia/Srednekolymsk|Russia Time Zone 11=Asia/Kamchatka|" +
			"Russian Standard Time=Europe/Moscow|SA Eastern Standard Time=America/Cayenne|SA Pacific Standard Time=America/Bogota|" +
			"SA Western Standard Time=America/La_Paz|SE Asia Standard Time=Asia/Bangkok|Samoa Standard Time=Pacific/Apia|" +
			"Singapore Standard Time=Asia/Singapore|South Africa Standard Time=Africa/Johannesburg|Sri Lanka Standard Time=Asia/Colombo|" +
			"Syria Standard Time=Asia/Damascus|Taipei Standard Time=Asia/Taipei|Tasmania Standard Time=Australia/Hobart|Tokyo Standard Time=Asia/Tokyo|" +
			"Tonga Standard Time=Pacific/Tongatapu|Turkey Standard Time=Europe/Istanbul|US Eastern Standard Time=America/Indiana/Indianapolis|" +
			"US Mountain Standard Time=America/Phoenix|UTC=Etc/UTC|UTC+2=Etc/GMT-2|UTC+3=Etc/GMT-3|UTC+4=Etc/GMT-4|UTC+5=Etc/GMT-5|UTC+6=Etc/GMT-6|" +
			"UTC+7=Etc/GMT-7|UTC+8=Etc/GMT-8|UTC+9=Etc/GMT-9|UTC+10=Etc/GMT-10|UTC+11=Etc/GMT-11|UTC+12=Etc/GMT-12|" +
			"Ulaanbaatar Standard Time=Asia/Ulaanbaatar|Venezuela Standard Time=America/Caracas|Vladivostok Standard Time=Asia/Vladivostok|" +
			"W. Australia Standard Time=Australia/Perth|W. Central Africa Standard Time=Africa/Lagos|W. Europe Standard Time=Europe/Berlin|" +
			"West Asia Standard Time=Asia/Tashkent|West Pacific Standard Time=Pacific/Port_Moresby|Yakutsk Standard Time=Asia/Yakutsk";

		static readonly List<KeyValuePair<string, string>> map = new List<KeyValuePair<string, string>>();
		static readonly Dictionary<string, TimeZone> cache = new Dictionary<string, TimeZone>(StringComparer.OrdinalIgnoreCase);
		static TimeZone utc, local;

		static TimeZones()
		{
			foreach (string e in Table.Split('|'))
			{
				int i = e.IndexOf('=');
				map.Add(new KeyValuePair<string, string>(e.Substring(0, i), e.Substring(i + 1)));
			}
		}

		/// <summary>
		/// This counts only the zones in the table above, while Outlook lists every time zone that
		/// Windows knows.
		/// </summary>
		public int Count { get { return map.Count; } }

		/// <summary>A Windows zone id ("W. Europe Standard Time"), or a 1-based index.</summary>
		public TimeZone this[object Index]
		{
			get { return Index is string ? Get((string)Index) : Get(map[Convert.ToInt32(Index) - 1].Key); }
		}

		public IEnumerator GetEnumerator()
		{
			List<TimeZone> all = new List<TimeZone>();
			foreach (KeyValuePair<string, string> kv in map)
				all.Add(Get(kv.Key));
			return all.GetEnumerator();
		}

		/// <summary>The machine's zone, under its Windows id when the table has it.</summary>
		public TimeZone CurrentTimeZone
		{
			get
			{
				lock (cache)
				{
					if (local != null)
						return local;
					TimeZoneInfo l = TimeZoneInfo.Local;
					foreach (KeyValuePair<string, string> kv in map)
						if (kv.Value == l.Id)
							return local = Get(kv.Key);
					if (l.BaseUtcOffset == TimeSpan.Zero && !l.SupportsDaylightSavingTime)
						return local = Get("UTC");
					// When the local zone's IANA id is not in the table, the zone keeps that IANA
					// id here. Outlook always reports a Windows zone id.
					return local = new TimeZone(l.Id, l);
				}
			}
		}

		internal static TimeZone Get(string id)
		{
			lock (cache)
			{
				TimeZone tz;
				if (cache.TryGetValue(id, out tz))
					return tz;
				string iana = id;
				foreach (KeyValuePair<string, string> kv in map)
					if (string.Equals(kv.Key, id, StringComparison.OrdinalIgnoreCase))
					{
						id = kv.Key;
						iana = kv.Value;
					}
				TimeZoneInfo info = Find(iana);
				if (info == null)
				{
					if (utc == null)
						utc = new TimeZone("UTC", TimeZoneInfo.Utc);
					return utc;
				}
				tz = new TimeZone(id, info);
				cache[id] = tz;
				return tz;
			}
		}

		static TimeZoneInfo Find(string id)
		{
			try { return TimeZoneInfo.FindSystemTimeZoneById(id); }
			catch (Exception) { }
			if (id == "Etc/UTC")
				return TimeZoneInfo.Utc;
			return null;
		}
	}

	public class TimeZone
	{
		internal readonly TimeZoneInfo info;

		internal TimeZone(string id, TimeZoneInfo info)
		{
			ID = id;
			this.info = info;
		}

		public string ID { get; private set; }
		public string StandardDesignation { get { return ID; } }
		public string DaylightDesignation { get { return ID.Replace("Standard", "Daylight"); } }
		public int Bias { get { return -(int)info.BaseUtcOffset.TotalMinutes; } }

		public string Name
		{
			get
			{
				TimeSpan o = info.BaseUtcOffset;
				// Here the name ends with the zone id. Outlook's Name ends with the Windows
				// display text that lists places in the zone.
				return "(UTC" + (o == TimeSpan.Zero ? "" : (o < TimeSpan.Zero ? "-" : "+") + o.ToString("hh\\:mm")) + ") " + ID;
			}
		}

		internal DateTime FromUtc(DateTime utc)
		{
			return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), info);
		}

		/// <summary>A wall-clock time in this zone as UTC; a time skipped by a DST change moves forward.</summary>
		internal DateTime ToUtc(DateTime wall)
		{
			wall = DateTime.SpecifyKind(wall, DateTimeKind.Unspecified);
			while (info.IsInvalidTime(wall))
				wall = wall.AddMinutes(30);
			return TimeZoneInfo.ConvertTimeToUtc(wall, info);
		}

		/// <summary>A VTIMEZONE block as Outlook writes it: yearly rules found from this year's transitions.</summary>
		internal string ToVTimeZone()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("BEGIN:VTIMEZONE\r\nTZID:" + ID + "\r\n");
			int year = DateTime.UtcNow.Year;
			List<DateTime> changes = new List<DateTime>();
			DateTime day = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			while (day.Year == year)
			{
				DateTime next = day.AddDays(1);
				if (info.GetUtcOffset(day) != info.GetUtcOffset(next))
				{
					DateTime lo = day, hi = next;
					while ((hi - lo).TotalMinutes > 1)
					{
						DateTime mid = lo.AddTicks((hi - lo).Ticks / 2);
						if (info.GetUtcOffset(mid) == info.GetUtcOffset(lo)) lo = mid; else hi = mid;
					}
					changes.Add(new DateTime(hi.Ticks - hi.Ticks % TimeSpan.TicksPerMinute, DateTimeKind.Utc));
				}
				day = next;
			}
			if (changes.Count == 0)
			{
				string off = Offset(info.GetUtcOffset(day));
				sb.Append("BEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:" + off + "\r\nTZOFFSETTO:" + off + "\r\nEND:STANDARD\r\n");
			}
			else
			{
				changes.Sort((a, b) => (info.GetUtcOffset(a.AddMinutes(1)) == info.BaseUtcOffset ? 0 : 1).CompareTo(info.GetUtcOffset(b.AddMinutes(1)) == info.BaseUtcOffset ? 0 : 1));
				foreach (DateTime t in changes)
				{
					TimeSpan from = info.GetUtcOffset(t.AddMinutes(-1)), to = info.GetUtcOffset(t.AddMinutes(1));
					DateTime wall = t + from;
					int n = (wall.Day - 1) / 7 + 1;
					if (wall.Day + 7 > DateTime.DaysInMonth(wall.Year, wall.Month))
						n = -1;
					string block = to == info.BaseUtcOffset ? "STANDARD" : "DAYLIGHT";
					string dayName = wall.DayOfWeek.ToString().Substring(0, 2).ToUpperInvariant();
					DateTime start1601 = NthWeekday(1601, wall.Month, wall.DayOfWeek, n) + wall.TimeOfDay;
					sb.Append("BEGIN:" + block + "\r\nDTSTART:" + start1601.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture) + "\r\n");
					sb.Append("RRULE:FREQ=YEARLY;BYDAY=" + n + dayName + ";BYMONTH=" + wall.Month + "\r\n");
					sb.Append("TZOFFSETFROM:" + Offset(from) + "\r\nTZOFFSETTO:" + Offset(to) + "\r\nEND:" + block + "\r\n");
				}
			}
			sb.Append("END:VTIMEZONE\r\n");
			return sb.ToString();
		}

		internal static DateTime NthWeekday(int year, int month, DayOfWeek dow, int n)
		{
			if (n < 0)
			{
				DateTime d = new DateTime(year, month, DateTime.DaysInMonth(year, month));
				while (d.DayOfWeek != dow) d = d.AddDays(-1);
				return d;
			}
			DateTime f = new DateTime(year, month, 1);
			while (f.DayOfWeek != dow) f = f.AddDays(1);
			return f.AddDays(7 * (n - 1));
		}

		static string Offset(TimeSpan o)
		{
			return (o < TimeSpan.Zero ? "-" : "+") + o.Duration().ToString("hhmm");
		}
	}
}
