// Stand-in for the Outlook object model (Outlook is the host program; no registry serves it):
// appointments, their time zones and recurrence (occurrences, deleted and changed exceptions),
// and SaveAs olICal, which writes a plain iCalendar file of the item's own fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// Keeps an appointment's fields in the inherited property bag P, stores its start and end in
	/// UTC, and converts them to local time or to the item's start and end zones on read. A
	/// RecurrencePattern holds its own bag, plus a list of exceptions keyed by each occurrence's
	/// original local start. Walk steps day by day from the pattern's start date to produce
	/// occurrence dates. GetOccurrence builds an item from the series or from a changed exception,
	/// and Save or Delete on that item writes an exception into the series' pattern and then saves
	/// the series. SaveAs turns the series and its changed exceptions into VEVENTs, and ToXml and
	/// FromXml carry the pattern's bag and exceptions to and from XML.
	/// </summary>
	public class _AppointmentItem : ItemBase
	{
		internal AppointmentItem master;   // set on an occurrence
		internal DateTime originalDate;    // an occurrence's start in its series, local time

		internal _AppointmentItem(_Application app) : base(app) { }
		internal override OlItemType Kind { get { return OlItemType.olAppointmentItem; } }

		/// <summary>Outlook's defaults for a new appointment: the next half hour, 30 minutes, a 15-minute reminder.</summary>
		internal void InitNew()
		{
			DateTime now = DateTime.Now;
			DateTime s = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute < 30 ? 30 : 0, 0).AddHours(now.Minute < 30 ? 0 : 1);
			P["StartUTC"] = TimeZoneInfo.ConvertTimeToUtc(s, TimeZoneInfo.Local);
			P["EndUTC"] = ((DateTime)P["StartUTC"]).AddMinutes(30);
			P["ReminderSet"] = true;
			P["ReminderMinutesBeforeStart"] = 15;
			P["BusyStatus"] = (int)OlBusyStatus.olBusy;
			P["GlobalAppointmentID"] = "040000008200E00074C5B7101A82E0080000000000000000000000000000000000000000100000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
		}

		public TimeZone StartTimeZone
		{
			get { string id = Str("StartTZ"); return id.Length > 0 ? TimeZones.Get(id) : app.TimeZones.CurrentTimeZone; }
			set { Set("StartTZ", value.ID); }
		}

		public TimeZone EndTimeZone
		{
			get { string id = Str("EndTZ"); return id.Length > 0 ? TimeZones.Get(id) : app.TimeZones.CurrentTimeZone; }
			set { Set("EndTZ", value.ID); }
		}

		public DateTime StartUTC
		{
			get { return DateTime.SpecifyKind(Date("StartUTC"), DateTimeKind.Utc); }
			set
			{
				lock (_Application.Sync)
				{
					TimeSpan d = EndUTC - StartUTC;
					P["StartUTC"] = DateTime.SpecifyKind(value, DateTimeKind.Utc);
					P["EndUTC"] = DateTime.SpecifyKind(value, DateTimeKind.Utc) + d;
					if (pattern != null)
						pattern.P["Start"] = StartInStartTimeZone.Date;   // the series starts with its item, as in Outlook
				}
			}
		}

		public DateTime EndUTC
		{
			get { return DateTime.SpecifyKind(Date("EndUTC"), DateTimeKind.Utc); }
			set { Set("EndUTC", DateTime.SpecifyKind(value, DateTimeKind.Utc)); }
		}

		/// <summary>Local time; setting it keeps the duration, as in Outlook.</summary>
		public DateTime Start
		{
			get { return TimeZoneInfo.ConvertTimeFromUtc(StartUTC, TimeZoneInfo.Local); }
			set { StartUTC = LocalToUtc(value); }
		}

		public DateTime End
		{
			get { return TimeZoneInfo.ConvertTimeFromUtc(EndUTC, TimeZoneInfo.Local); }
			set { EndUTC = LocalToUtc(value); }
		}

		public DateTime StartInStartTimeZone
		{
			get { return StartTimeZone.FromUtc(StartUTC); }
			set { StartUTC = StartTimeZone.ToUtc(value); }
		}

		public DateTime EndInEndTimeZone
		{
			get { return EndTimeZone.FromUtc(EndUTC); }
			set { EndUTC = EndTimeZone.ToUtc(value); }
		}

		public int Duration
		{
			get { return (int)(EndUTC - StartUTC).TotalMinutes; }
			set { EndUTC = StartUTC.AddMinutes(value); }
		}

		static DateTime LocalToUtc(DateTime t)
		{
			if (t.Kind == DateTimeKind.Utc)
				return t;
			t = DateTime.SpecifyKind(t, DateTimeKind.Unspecified);
			while (TimeZoneInfo.Local.IsInvalidTime(t))
				t = t.AddMinutes(30);
			return TimeZoneInfo.ConvertTimeToUtc(t, TimeZoneInfo.Local);
		}

		public bool AllDayEvent { get { return Bool("AllDayEvent"); } set { Set("AllDayEvent", value); } }
		public string Location { get { return Str("Location"); } set { Set("Location", value); } }
		public OlBusyStatus BusyStatus { get { return (OlBusyStatus)Int("BusyStatus", 2); } set { Set("BusyStatus", value); } }
		public OlMeetingStatus MeetingStatus { get { return (OlMeetingStatus)Int("MeetingStatus"); } set { Set("MeetingStatus", value); } }
		public OlResponseStatus ResponseStatus { get { return (OlResponseStatus)Int("ResponseStatus"); } }
		public bool ResponseRequested { get { return Bool("ResponseRequested", true); } set { Set("ResponseRequested", value); } }
		public bool ReminderSet { get { return Bool("ReminderSet"); } set { Set("ReminderSet", value); } }
		public int ReminderMinutesBeforeStart { get { return Int("ReminderMinutesBeforeStart"); } set { Set("ReminderMinutesBeforeStart", value); } }
		public bool ReminderPlaySound { get { return Bool("ReminderPlaySound"); } set { Set("ReminderPlaySound", value); } }
		public string GlobalAppointmentID { get { return Str("GlobalAppointmentID"); } }
		public Recipients Recipients { get { return recipients; } }

		/// <summary>The organizer recipient's name; for an item with none, the user (Outlook's own name for local items).</summary>
		public string Organizer
		{
			get
			{
				Recipient r = OrganizerRecipient();
				return r != null ? r.Name : Environment.UserName;
			}
		}

		internal Recipient OrganizerRecipient()
		{
			lock (_Application.Sync)
				return recipients.list.Find(x => x.Type == (int)OlMeetingRecipientType.olOrganizer);
		}

		public bool IsRecurring { get { return master != null || pattern != null; } }

		/// <summary>Makes the item recurring (weekly on its start day) if it is not yet.</summary>
		public RecurrencePattern GetRecurrencePattern()
		{
			if (master != null)
				return master.GetRecurrencePattern();
			lock (_Application.Sync)
			{
				if (pattern == null)
					pattern = new RecurrencePattern(this, StartInStartTimeZone.Date);
				return pattern;
			}
		}

		public void ClearRecurrencePattern() { lock (_Application.Sync) pattern = null; }

		/// <summary>On an occurrence: keeps it as a changed exception of its series.</summary>
		public override void Save()
		{
			if (master == null)
			{
				base.Save();
				return;
			}
			lock (_Application.Sync)
				master.GetRecurrencePattern().SetException(originalDate, false, new Dictionary<string, object>(P));
			master.Save();
		}

		/// <summary>On an occurrence: deletes just that occurrence.</summary>
		public override void Delete()
		{
			if (master == null)
			{
				base.Delete();
				return;
			}
			lock (_Application.Sync)
				master.GetRecurrencePattern().SetException(originalDate, true, null);
			master.Save();
		}

		/// <summary>olICal writes a plain iCalendar file of the item, as Outlook's export does.</summary>
		public void SaveAs(string Path, object Type = null)
		{
			// Any other Type throws in this stub, and so does an omitted Type. Outlook also saves
			// as MSG, plain text and other formats, and it uses MSG when Type is omitted.
			if (!(Type is OlSaveAsType) || (OlSaveAsType)Type != OlSaveAsType.olICal)
				throw new COMException("The stand-in saves appointments only as iCalendar.");
			StringBuilder sb = new StringBuilder();
			sb.Append("BEGIN:VCALENDAR\r\nPRODID:-//Microsoft Corporation//Outlook 16.0 MIMEDIR//EN\r\nVERSION:2.0\r\nMETHOD:PUBLISH\r\nX-MS-OLK-FORCEINSPECTOROPEN:TRUE\r\n");
			lock (_Application.Sync)
			{
				sb.Append(StartTimeZone.ToVTimeZone());
				if (EndTimeZone.ID != StartTimeZone.ID)
					sb.Append(EndTimeZone.ToVTimeZone());
				AppendEvent(sb, null, DateTime.MinValue);
				if (pattern != null)
					foreach (RecurrencePattern.Exception e in pattern.exceptions)
						if (!e.Deleted)
						{
							AppointmentItem x = new AppointmentItem(app);
							foreach (KeyValuePair<string, object> kv in e.Props)
								x.P[kv.Key] = kv.Value;
							x.AppendEvent(sb, this, e.OriginalDate);
						}
			}
			sb.Append("END:VCALENDAR\r\n");
			File.WriteAllText(Path, sb.ToString());
		}

		void AppendEvent(StringBuilder sb, _AppointmentItem series, DateTime recurrenceId)
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			const string utcFmt = "yyyyMMdd'T'HHmmss'Z'";
			sb.Append("BEGIN:VEVENT\r\n");
			Recipient org = OrganizerRecipient();
			if (org != null)
				Line(sb, "ORGANIZER;CN=" + Quote(org.Name) + ":mailto:" + (org.Address ?? org.Name));
			foreach (Recipient r in recipients.list)
				if (r != org)
				{
					string role = r.Type == (int)OlMeetingRecipientType.olRequired ? "REQ-PARTICIPANT" : r.Type == (int)OlMeetingRecipientType.olResource ? "NON-PARTICIPANT" : "OPT-PARTICIPANT";
					Line(sb, "ATTENDEE;CN=" + Quote(r.Name) + ";ROLE=" + role + ";RSVP=" + (ResponseRequested ? "TRUE" : "FALSE") + ":mailto:" + (r.Address ?? r.Name));
				}
			OlSensitivity s = Sensitivity;
			Line(sb, "CLASS:" + (s == OlSensitivity.olNormal ? "PUBLIC" : s == OlSensitivity.olConfidential ? "CONFIDENTIAL" : "PRIVATE"));
			Line(sb, "CREATED:" + CreationTime.ToUniversalTime().ToString(utcFmt, ci));
			if (Body.Length > 0)
				Line(sb, "DESCRIPTION:" + Escape(Body));
			Line(sb, "DTEND" + When(EndInEndTimeZone, EndTimeZone, AllDayEvent));
			Line(sb, "DTSTAMP:" + DateTime.UtcNow.ToString(utcFmt, ci));
			Line(sb, "DTSTART" + When(StartInStartTimeZone, StartTimeZone, AllDayEvent));
			if (series != null)
				Line(sb, "RECURRENCE-ID" + When(series.StartTimeZone.FromUtc(LocalToUtc(recurrenceId)), series.StartTimeZone, series.AllDayEvent));
			Line(sb, "LAST-MODIFIED:" + LastModificationTime.ToUniversalTime().ToString(utcFmt, ci));
			if (Location.Length > 0)
				Line(sb, "LOCATION:" + Escape(Location));
			Line(sb, "PRIORITY:" + (Importance == OlImportance.olImportanceHigh ? 1 : Importance == OlImportance.olImportanceLow ? 9 : 5));
			if (series == null && pattern != null)
			{
				Line(sb, "RRULE:" + pattern.ToRRule());
				foreach (RecurrencePattern.Exception e in pattern.exceptions)
					if (e.Deleted)
						Line(sb, "EXDATE" + When(StartTimeZone.FromUtc(LocalToUtc(e.OriginalDate)), StartTimeZone, AllDayEvent));
			}
			Line(sb, "SEQUENCE:0");
			if (MeetingStatus == OlMeetingStatus.olMeetingCanceled || MeetingStatus == OlMeetingStatus.olMeetingReceivedAndCanceled)
				Line(sb, "STATUS:CANCELLED");
			Line(sb, "SUMMARY;LANGUAGE=en-us:" + Escape(Subject));
			Line(sb, "TRANSP:" + (BusyStatus == OlBusyStatus.olFree ? "TRANSPARENT" : "OPAQUE"));
			Line(sb, "UID:" + (series ?? this).GlobalAppointmentID);
			string[] busy = { "FREE", "TENTATIVE", "BUSY", "OOF", "WORKINGELSEWHERE" };
			Line(sb, "X-MICROSOFT-CDO-BUSYSTATUS:" + busy[(int)BusyStatus]);
			Line(sb, "X-MICROSOFT-CDO-IMPORTANCE:" + (int)Importance);
			Line(sb, "X-MICROSOFT-DISALLOW-COUNTER:FALSE");
			Line(sb, "X-MS-OLK-AUTOFILLLOCATION:FALSE");
			Line(sb, "X-MS-OLK-CONFTYPE:0");
			if (ReminderSet)
				sb.Append("BEGIN:VALARM\r\nTRIGGER:-PT" + ReminderMinutesBeforeStart + "M\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nEND:VALARM\r\n");
			sb.Append("END:VEVENT\r\n");
		}

		static string When(DateTime wall, TimeZone tz, bool allDay)
		{
			if (allDay)
				return ";VALUE=DATE:" + wall.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
			return ";TZID=\"" + tz.ID + "\":" + wall.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
		}

		static string Quote(string s) { return "\"" + s.Replace("\"", "") + "\""; }

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
		}

		/// <summary>Folds at 75 characters: continuation lines start with a space.</summary>
		static void Line(StringBuilder sb, string line)
		{
			while (line.Length > 75)
			{
				sb.Append(line, 0, 75).Append("\r\n ");
				line = line.Substring(75);
			}
			sb.Append(line).Append("\r\n");
		}
	}

	public class AppointmentItem : _AppointmentItem
	{
		internal AppointmentItem(_Application app) : base(app) { }
	}

	/// <summary>A recurrence of an appointment or task. Occurrences are worked out from the
	/// pattern on the series' wall clock in its start zone.</summary>
	public class RecurrencePattern
	{
		internal class Exception
		{
			public DateTime OriginalDate;   // local time
			public bool Deleted;
			public Dictionary<string, object> Props;
		}

		static readonly DateTime NoEnd = new DateTime(4500, 8, 31, 23, 59, 0);
		readonly ItemBase owner;
		internal readonly Dictionary<string, object> P = new Dictionary<string, object>();
		internal readonly List<Exception> exceptions = new List<Exception>();

		internal RecurrencePattern(ItemBase owner, DateTime start)
		{
			this.owner = owner;
			P["Start"] = start.Date;
			RecurrenceType = OlRecurrenceType.olRecursWeekly;
		}

		T Get<T>(string n, T def) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (T)v : def; } }
		void Put(string n, object v) { lock (_Application.Sync) { if (v == null) P.Remove(n); else P[n] = v is Enum ? Convert.ToInt32(v) : v; } }
		DateTime Anchor { get { return Get("Start", DateTime.Today); } }

		/// <summary>Setting the type resets the other fields from the series start, as Outlook does.</summary>
		public OlRecurrenceType RecurrenceType
		{
			get { return (OlRecurrenceType)Get("Type", 1); }
			set
			{
				DateTime a = Anchor;
				Put("Type", value);
				Put("Interval", value == OlRecurrenceType.olRecursYearly || value == OlRecurrenceType.olRecursYearNth ? 12 : 1);
				Put("Mask", 1 << (int)a.DayOfWeek);
				Put("DayOfMonth", a.Day);
				Put("MonthOfYear", a.Month);
				Put("Instance", (a.Day - 1) / 7 + 1);
			}
		}

		public int Interval { get { return Get("Interval", 1); } set { Put("Interval", value); } }
		public OlDaysOfWeek DayOfWeekMask { get { return (OlDaysOfWeek)Get("Mask", 0); } set { Put("Mask", value); } }
		public int DayOfMonth { get { return Get("DayOfMonth", 1); } set { Put("DayOfMonth", value); } }
		public int MonthOfYear { get { return Get("MonthOfYear", 1); } set { Put("MonthOfYear", value); } }
		public int Instance { get { return Get("Instance", 1); } set { Put("Instance", value); } }
		public bool NoEndDate { get { return !P.ContainsKey("End") && !P.ContainsKey("Count"); } set { if (value) { Put("End", null); Put("Count", null); } } }
		public DateTime PatternStartDate { get { return Anchor; } set { Put("Start", value.Date); } }

		public DateTime PatternEndDate
		{
			get
			{
				if (P.ContainsKey("End")) return Get("End", NoEnd);
				if (P.ContainsKey("Count")) { DateTime last = NoEnd; Walk(NoEnd, d => { last = d; return true; }); return last; }
				return NoEnd;
			}
			set { Put("Count", null); Put("End", value.Date); }
		}

		public int Occurrences
		{
			get
			{
				if (P.ContainsKey("Count")) return Get("Count", 0);
				if (!P.ContainsKey("End")) return 0;
				int n = 0;
				Walk(Get("End", NoEnd), d => { n++; return true; });
				return n;
			}
			set { Put("End", null); Put("Count", value); }
		}

		/// <summary>The occurrences' start and end times (kept as set; by default the item's own).</summary>
		public DateTime StartTime
		{
			get { AppointmentItem a = owner as AppointmentItem; return Get("StartTime", a != null ? a.Start : Anchor); }
			set { Put("StartTime", value); }
		}

		public DateTime EndTime
		{
			get { AppointmentItem a = owner as AppointmentItem; return Get("EndTime", a != null ? a.End : Anchor); }
			set { Put("EndTime", value); }
		}

		public int Duration
		{
			get { AppointmentItem a = owner as AppointmentItem; return a != null ? a.Duration : 0; }
			set { AppointmentItem a = owner as AppointmentItem; if (a != null) a.Duration = value; }
		}

		/// <summary>The occurrence starting at StartDate (local time); Outlook fails when there is none.</summary>
		public AppointmentItem GetOccurrence(DateTime StartDate)
		{
			AppointmentItem series = owner as AppointmentItem;
			if (series == null)
				throw new COMException("This item has no occurrences.");
			lock (_Application.Sync)
			{
				TimeZone tz = series.StartTimeZone;
				TimeSpan timeOfDay = series.StartInStartTimeZone.TimeOfDay;
				TimeSpan length = series.EndUTC - series.StartUTC;
				AppointmentItem found = null;
				Walk(StartDate.Date.AddDays(2), d =>
				{
					DateTime utc = series.AllDayEvent ? TimeZoneInfo.ConvertTimeToUtc(d, TimeZoneInfo.Local) : tz.ToUtc(d + timeOfDay);
					DateTime local = TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.Local);
					bool match = series.AllDayEvent ? local.Date == StartDate.Date : Math.Abs((local - StartDate).TotalMinutes) < 1;
					if (!match)
						return true;
					Exception e = exceptions.Find(x => x.OriginalDate == local);
					if (e != null && e.Deleted)
						return false;
					found = new AppointmentItem(series.app);
					foreach (KeyValuePair<string, object> kv in e != null ? e.Props : series.P)
						found.P[kv.Key] = kv.Value;
					if (e == null)
					{
						found.P["StartUTC"] = utc;
						found.P["EndUTC"] = utc + length;
					}
					found.master = series;
					found.originalDate = local;
					found.entryId = series.entryId;
					found.home = series.folder;
					return false;
				});
				if (found == null)
					throw new COMException("You changed one of the recurrences of this item, and this instance no longer exists. Close any open items and try again.");
				return found;
			}
		}

		internal void SetException(DateTime originalDate, bool deleted, Dictionary<string, object> props)
		{
			exceptions.RemoveAll(x => x.OriginalDate == originalDate);
			exceptions.Add(new Exception { OriginalDate = originalDate, Deleted = deleted, Props = props });
		}

		/// <summary>Calls visit for each occurrence date (series wall clock) up to 'until' while it returns true.</summary>
		void Walk(DateTime until, Func<DateTime, bool> visit)
		{
			DateTime a = Anchor;
			DateTime end = P.ContainsKey("End") ? Get("End", NoEnd) : NoEnd;
			int count = Get("Count", 0), n = 0;
			int mask = (int)DayOfWeekMask, interval = Math.Max(1, Interval);
			OlRecurrenceType type = RecurrenceType;
			for (DateTime d = a; d <= until && d <= end; d = d.AddDays(1))
			{
				int months = (d.Year - a.Year) * 12 + d.Month - a.Month;
				int dim = DateTime.DaysInMonth(d.Year, d.Month);
				bool inMask = (mask & (1 << (int)d.DayOfWeek)) != 0;
				bool nth = Instance == 5 ? d.Day + 7 > dim : (d.Day - 1) / 7 + 1 == Instance;
				int years = interval >= 12 ? interval / 12 : interval;
				bool hit;
				switch (type)
				{
					case OlRecurrenceType.olRecursDaily: hit = (d - a).Days % interval == 0; break;
					case OlRecurrenceType.olRecursWeekly: hit = inMask && ((d.AddDays(-(int)d.DayOfWeek) - a.AddDays(-(int)a.DayOfWeek)).Days / 7) % interval == 0; break;
					case OlRecurrenceType.olRecursMonthly: hit = months % interval == 0 && d.Day == Math.Min(DayOfMonth, dim); break;
					case OlRecurrenceType.olRecursMonthNth: hit = months % interval == 0 && inMask && nth; break;
					case OlRecurrenceType.olRecursYearly: hit = d.Month == MonthOfYear && d.Day == Math.Min(DayOfMonth, dim) && (d.Year - a.Year) % years == 0; break;
					default: hit = d.Month == MonthOfYear && inMask && nth && (d.Year - a.Year) % years == 0; break;
				}
				if (!hit)
					continue;
				if (count > 0 && ++n > count)
					return;
				if (!visit(d))
					return;
			}
		}

		internal string ToRRule()
		{
			string[] days = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
			List<string> byDay = new List<string>();
			for (int i = 0; i < 7; i++)
				if (((int)DayOfWeekMask & (1 << i)) != 0)
					byDay.Add(days[i]);
			string n = Instance == 5 ? "-1" : Instance.ToString(CultureInfo.InvariantCulture);
			StringBuilder r = new StringBuilder();
			OlRecurrenceType t = RecurrenceType;
			bool yearly = t == OlRecurrenceType.olRecursYearly || t == OlRecurrenceType.olRecursYearNth;
			r.Append("FREQ=" + (t == OlRecurrenceType.olRecursDaily ? "DAILY" : t == OlRecurrenceType.olRecursWeekly ? "WEEKLY" : yearly ? "YEARLY" : "MONTHLY"));
			if (P.ContainsKey("Count"))
				r.Append(";COUNT=" + Get("Count", 0));
			else if (P.ContainsKey("End"))
			{
				AppointmentItem a = owner as AppointmentItem;
				DateTime until = Get("End", NoEnd);
				if (a != null && !a.AllDayEvent)
					r.Append(";UNTIL=" + a.StartTimeZone.ToUtc(until + a.StartInStartTimeZone.TimeOfDay).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
				else
					r.Append(";UNTIL=" + until.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
			}
			int interval = yearly && Interval >= 12 ? Interval / 12 : Interval;
			if (interval > 1)
				r.Append(";INTERVAL=" + interval);
			switch (t)
			{
				case OlRecurrenceType.olRecursWeekly: r.Append(";BYDAY=" + string.Join(",", byDay.ToArray()) + ";WKST=SU"); break;
				case OlRecurrenceType.olRecursMonthly: r.Append(";BYMONTHDAY=" + DayOfMonth); break;
				case OlRecurrenceType.olRecursMonthNth:
					r.Append(byDay.Count == 1 ? ";BYDAY=" + n + byDay[0] : ";BYDAY=" + string.Join(",", byDay.ToArray()) + ";BYSETPOS=" + n); break;
				case OlRecurrenceType.olRecursYearly: r.Append(";BYMONTHDAY=" + DayOfMonth + ";BYMONTH=" + MonthOfYear); break;
				case OlRecurrenceType.olRecursYearNth:
					r.Append((byDay.Count == 1 ? ";BYDAY=" + n + byDay[0] : ";BYDAY=" + string.Join(",", byDay.ToArray()) + ";BYSETPOS=" + n) + ";BYMONTH=" + MonthOfYear); break;
			}
			return r.ToString();
		}

		internal XElement ToXml()
		{
			XElement x = new XElement("rec");
			ItemBase.BagToXml(P, x);
			foreach (Exception e in exceptions)
			{
				XElement ex = new XElement("exc", new XAttribute("date", e.OriginalDate.ToString("o", CultureInfo.InvariantCulture)), new XAttribute("deleted", e.Deleted));
				if (e.Props != null)
					ItemBase.BagToXml(e.Props, ex);
				x.Add(ex);
			}
			return x;
		}

		internal static RecurrencePattern FromXml(ItemBase owner, XElement x)
		{
			RecurrencePattern r = new RecurrencePattern(owner, DateTime.Today);
			r.P.Clear();
			ItemBase.BagFromXml(x, r.P);
			foreach (XElement ex in x.Elements("exc"))
			{
				Exception e = new Exception { OriginalDate = DateTime.Parse((string)ex.Attribute("date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind), Deleted = (bool)ex.Attribute("deleted") };
				if (!e.Deleted)
				{
					e.Props = new Dictionary<string, object>();
					ItemBase.BagFromXml(ex, e.Props);
				}
				r.exceptions.Add(e);
			}
			return r;
		}
	}
}
