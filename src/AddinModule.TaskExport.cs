using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo
{
	public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// Reads a REV, DTSTAMP, LAST-MODIFIED, UNTIL, EXDATE or trigger time. Accepted forms are
		/// yyyyMMddTHHmmss[Z], yyyy-MM-ddTHH:mm:ss[.fff][Z], yyyy-MM-dd HH:mm:ss, yyyyMMdd,
		/// yyyy-MM-dd and ISO 8601 with an offset. A value in UTC (Z or an offset) comes back as
		/// local time; a value without a zone is returned as written. Returns false when the
		/// text is none of these.
		/// </summary>
		public bool UTL_convert_rev_to_datetime(string rev, ref DateTime dt)
		{
			if (rev == null)
				return false;
			string s = rev.Trim().Trim('"');
			if (s == "")
				return false;

			bool utc = false;
			if (s.EndsWith("Z") || s.EndsWith("z"))
			{
				utc = true;
				s = s.Substring(0, s.Length - 1);
			}

			string[] formats = { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmmss.FFFFFFF", "yyyyMMdd'T'HHmm", "yyyyMMdd",
								 "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd'T'HH:mm",
								 "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd" };
			DateTime parsed;
			if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				if (utc)
					dt = DateTime.SpecifyKind(parsed, DateTimeKind.Utc).ToLocalTime();
				else
					dt = parsed;
				return true;
			}

			// with an offset, e.g. 2024-03-05T14:07:09+01:00
			DateTimeOffset withOffset;
			if (!utc && DateTimeOffset.TryParseExact(s, new string[] { "yyyy-MM-dd'T'HH:mm:sszzz", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFFzzz", "yyyyMMdd'T'HHmmsszzz" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out withOffset))
			{
				dt = withOffset.LocalDateTime;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Zimbra ends a series with an UNTIL at 12:59:59 that stands for the whole day. The date
		/// is taken as written, without moving it to local time, and the time is dropped.
		/// </summary>
		public bool UTL_convert_rev_to_datetime_zimbra(string rev, ref DateTime dt)
		{
			if (rev == null)
				return false;
			string s = rev.Trim().Trim('"');
			if (s.EndsWith("Z") || s.EndsWith("z"))
				s = s.Substring(0, s.Length - 1);

			DateTime parsed = new DateTime();
			if (!UTL_convert_rev_to_datetime(s, ref parsed))
				return false;
			dt = parsed.Date;
			return true;
		}

		/// <summary>
		/// Finds the Windows time zone for a TZID that is not a t2w or w2t key as it stands:
		/// a Windows id in other case, an Olson name with '_' or '-' ("US-Arizona"), a path with a
		/// prefix ("/mozilla.org/20070129_1/Europe/Berlin") or a display name. Returns the Windows
		/// id as t2w and w2t spell it, or "" when nothing matches.
		/// </summary>
		public string UTL_get_best_olson_tzid_match(string tzid)
		{
			if (tzid == null)
				return "";
			string s = tzid.Trim().Trim('"').Trim();
			if (s == "")
				return "";

			// already a Windows id
			if (w2t.ContainsKey(s))
				return s;
			foreach (string w in w2t.Keys)
			{
				if (String.Equals(w, s, StringComparison.OrdinalIgnoreCase))
					return w;
			}

			// t2w keys are upper case with a space for '_'
			string u = s.ToUpper().Replace('_', ' ');
			List<string> tries = new List<string>();
			tries.Add(u);
			tries.Add(u.Replace('-', '/'));
			// newer display names say (UTC+01:00) where the table has (GMT+01.00)
			if (u.StartsWith("(UTC") && u.Contains(")"))
			{
				int close = u.IndexOf(')');
				tries.Add("(GMT" + u.Substring(4, close - 4).Replace(':', '.') + u.Substring(close));
			}
			// the last one to three parts of a path, so any prefix is dropped
			foreach (string t in new string[] { u, u.Replace('-', '/') })
			{
				string[] parts = t.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				for (int k = 3; k >= 1; k--)
				{
					if (parts.Length >= k)
						tries.Add(String.Join("/", parts, parts.Length - k, k));
				}
			}
			foreach (string t in tries)
			{
				if (t2w.ContainsKey(t))
					return t2w[t];
			}

			// last, the zones the system knows, by id or name
			try
			{
				foreach (var z in TimeZoneInfo.GetSystemTimeZones())
				{
					if (String.Equals(z.Id, s, StringComparison.OrdinalIgnoreCase)
						|| String.Equals(z.DisplayName, s, StringComparison.OrdinalIgnoreCase)
						|| String.Equals(z.StandardName, s, StringComparison.OrdinalIgnoreCase))
					{
						foreach (string w in w2t.Keys)
						{
							if (String.Equals(w, z.Id, StringComparison.OrdinalIgnoreCase))
								return w;
						}
						string zu = z.Id.ToUpper().Replace('_', ' ');
						if (t2w.ContainsKey(zu))
							return t2w[zu];
					}
				}
			}
			catch (System.Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// The CardDAV address book of a profile, or "" when it has none.
		/// </summary>
		public string UTL_getdav_server_url(int id)
		{
			if (id < 0 || id > profileNoForEnable || prefAdrURL[id] == null)
				return "";
			return prefAdrURL[id];
		}

		/// <summary>
		/// The CalDAV calendar of a profile. A webcal profile has no calendar URL; its feed
		/// address (webcal://...) is in the server box and is returned instead. "" when the
		/// profile has neither.
		/// </summary>
		public string UTL_getcaldav_server_url(int id)
		{
			if (id < 0 || id > profileNoForEnable)
				return "";
			if (prefCalURL[id] != null && prefCalURL[id] != "")
				return prefCalURL[id];
			if (prefServer[id] != null && prefServer[id].StartsWith("webcal", StringComparison.OrdinalIgnoreCase))
				return prefServer[id];
			return "";
		}

		/// <summary>
		/// The task collection of a profile (CalDAV, or the Google Tasks, Toodledo or Graph
		/// address found by TEST), or "" when it has none.
		/// </summary>
		public string UTL_getcaldav_task_server_url(int id)
		{
			if (id < 0 || id > profileNoForEnable || prefTaskURL[id] == null)
				return "";
			return prefTaskURL[id];
		}

		/// <summary>
		/// Deletes an appointment the server no longer has, or one about to be created again
		/// (callerid "sync.change"). Its EntryID goes into ItemEntryIdDeletedByProgram first, so
		/// the folder listener does not send this delete back to the server. The side data goes
		/// too, and for "sync.delete" the local copies of the item as well.
		/// </summary>
		public void UTL_delete_appointment(string entryid, int id, string callerid)
		{
			SUPP_delete_item_by_program<Outlook.AppointmentItem>(entryid, id, 1, caleUIDtoENTRYID, callerid == "sync.delete" ? localVeventFolder : null, ".ics", "AppointmentItem",
				item => string.Format("({0}) AppointmentItem.Subject=\"{1,-20}\"", callerid, item.Subject), item => item.Delete());
		}

		/// <summary>
		/// Deletes a contact (or a contact group found under the same EntryID) that the server no
		/// longer has, with its side data and local copies. The EntryID is recorded in
		/// ItemEntryIdDeletedByProgram first, as for appointments.
		/// </summary>
		public void UTL_delete_contact(string entryid, int id)
		{
			SUPP_delete_item_by_program<object>(entryid, id, 0, cardUIDtoENTRYID, localVcardFolder, ".vcf", "ContactItem",
				item => "ContactItem", item =>
				{
					if (item is Outlook.ContactItem)
						((Outlook.ContactItem)item).Delete();
					else if (item is Outlook.DistListItem)
						((Outlook.DistListItem)item).Delete();
				});
		}

		/// <summary>
		/// Deletes a contact group before it is built again from the server copy. Its EntryID is
		/// recorded in ItemEntryIdDeletedByProgram first; the side data goes, the local copies
		/// stay for the group built next.
		/// </summary>
		public void UTL_delete_contact_group(string entryid, int id)
		{
			SUPP_delete_item_by_program<Outlook.DistListItem>(entryid, id, 0, cardUIDtoENTRYID, null, null, "DistListItem",
				item => string.Format("DistListItem.DLName=\"{0,-20}\"", item.DLName), item => item.Delete());
		}

		/// <summary>
		/// Deletes a task the server no longer has, or one about to be created again, with its
		/// side data and local copies. The EntryID is recorded in ItemEntryIdDeletedByProgram
		/// first, as for appointments.
		/// </summary>
		public void UTL_delete_task(string entryid, int id)
		{
			SUPP_delete_item_by_program<Outlook.TaskItem>(entryid, id, 2, taskUIDtoENTRYID, localVtodoFolder, ".ics", "TaskItem",
				item => string.Format("TaskItem.Subject=\"{0,-20}\"", item.Subject), item => item.Delete());
		}

		/// <summary>
		/// What the UTL_delete_* members share. Reads the UID from the side file of kind (0 card,
		/// 1 event, 2 task), deletes the item of type T found under the EntryID after recording it
		/// in ItemEntryIdDeletedByProgram (logged as "SYNC DEL " + describe(item), or
		/// "SYNC DEL " + itemName + " failed" when that throws), then deletes the side file, the
		/// entry of uidToEntryid[id] that points at this EntryID and, unless localFolders is null,
		/// the local copies (fileExt, .outlook, .outlook.last) in localFolders[id].
		/// </summary>
		private void SUPP_delete_item_by_program<T>(string entryid, int id, int kind, Dictionary<string, string>[] uidToEntryid, string[] localFolders, string fileExt, string itemName, Func<T, string> describe, Action<T> delete) where T : class
		{
			if (entryid == null || entryid == "")
				return;

			Dictionary<string, string> ext = new Dictionary<string, string>();
			SUPP_load_vobjextension_from_localfile(id, kind, entryid, ref ext, true);
			string uid = "";
			if (ext.ContainsKey("UID"))
				uid = ext["UID"];

			T item = null;
			try
			{
				item = OutlookApp.GetNamespace("MAPI").GetItemFromID(entryid, Missing.Value) as T;
			}
			catch (System.Exception)
			{
			}
			if (item != null)
			{
				try
				{
					if (!ItemEntryIdDeletedByProgram.ContainsKey(entryid))
						ItemEntryIdDeletedByProgram.Add(entryid, uid);
					UTL_save_log(string.Format("{0,-20} Profile {1} SYNC DEL {2} {3}", DateTime.UtcNow.ToString(), (id + 1).ToString(), describe(item), entryid), 0);
					delete(item);
				}
				catch (System.Exception ex)
				{
					UTL_save_log(string.Format("{0,-20} Profile {1} SYNC DEL {2} failed {3} {4}", DateTime.UtcNow.ToString(), (id + 1).ToString(), itemName, entryid, ex.Message), 0);
				}
			}

			SUPP_delete_vobjextension(id, kind, entryid);
			if (uid != "" && uidToEntryid[id] != null && uidToEntryid[id].ContainsKey(uid) && uidToEntryid[id][uid] == entryid)
				uidToEntryid[id].Remove(uid);
			if (uid != "" && localFolders != null)
			{
				string localname = localFolders[id] + "\\" + uid.Replace(":", "%3A").Replace("/", "%2F").Replace("\"", "_");
				foreach (string ext_name in new string[] { fileExt, fileExt + ".outlook", fileExt + ".outlook.last" })
				{
					try
					{
						if (File.Exists(localname + ext_name))
							File.Delete(localname + ext_name);
					}
					catch (System.Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Builds the iCalendar text (one VTODO) for an Outlook task, the twin of
		/// UTL_make_vcalendar2_from_outlook_appointment. Outlook cannot export a task as
		/// iCalendar, so the lines are made from the task's own fields. Returns "" when nothing
		/// should be uploaded: null task, unchanged task (checkIdentical), task already queued
		/// for change, or any exception. A non-empty result ends with "END:VCALENDAR\r\n".
		/// loadExisting reuses the UID, DAVNAME and server values kept in the side file; newRev
		/// marks the task as an Outlook add (new) or change (loaded); allowChange saves the side
		/// file; checkIdentical compares the text with the last copy and drops unchanged tasks.
		/// Without checkIdentical the text becomes that copy.
		/// </summary>
		public string UTL_make_vcalendar2_from_outlook_task(ref Outlook._TaskItem task, bool allowChange, bool newRev, int id, bool loadExisting = true, bool checkIdentical = false)
		{
			StringBuilder sb = new StringBuilder();
			bool retValue = true;
			CultureInfo en = CultureInfo.CreateSpecificCulture("en-US");

			// Per-item sync state: UID, DAVNAME, ETAG, REV, X-ECO-ITEM-STATUS and the server
			// values kept by UTL_create_appointment (CREATED, SEQUENCE, X-REMAIN-ITEMS ...).
			Dictionary<string, string> vTodo_xprops_from_db = new Dictionary<string, string>();

			try
			{
				if (task != null)
				{
					if (loadExisting)
					{
						retValue = SUPP_load_vobjextension_from_localfile(id, 2, task.EntryID, ref vTodo_xprops_from_db, true);
					}

					// A change event on a task with no stored state: nothing to compare with.
					if (checkIdentical && !retValue)
					{
						return "";
					}

					string vtodo_UID = "";
					if (loadExisting && vTodo_xprops_from_db.ContainsKey("UID"))
					{
						vtodo_UID = vTodo_xprops_from_db["UID"];
						// A task already queued for change under its DAVNAME is not built again.
						if (checkIdentical && vTodo_xprops_from_db.ContainsKey("DAVNAME") && taskToBeChanged[id] != null && taskToBeChanged[id].ContainsKey(vTodo_xprops_from_db["DAVNAME"]))
						{
							return "";
						}
					}
					else
					{
						vtodo_UID = System.Guid.NewGuid().ToString().ToUpper();
					}

					if ((loadExisting == false) && (newRev == true))
					{
						SUPP_addto_dictionary(ref vTodo_xprops_from_db, "X-ECO-ITEM-STATUS", "O2C-ADD-NONE");
					}
					else if ((loadExisting == true) && (newRev == true))
					{
						SUPP_addto_dictionary(ref vTodo_xprops_from_db, "X-ECO-ITEM-STATUS", "O2C-CHG-NONE");
					}

					// UID and DAVNAME are set once, for a task with no stored state.
					if ((loadExisting == false) && (!vTodo_xprops_from_db.ContainsKey("UID")))
					{
						SUPP_addto_dictionary(ref vTodo_xprops_from_db, "UID", vtodo_UID, 0);
						SUPP_addto_dictionary(ref vTodo_xprops_from_db, "DAVNAME", vtodo_UID + ".ics", 0);
					}

					// Times are written in UTC with "Z" using en-US, so the digits do not depend on
					// the user's locale. Task dates are dates only (VALUE=DATE).
					string lastModified = task.LastModificationTime.ToUniversalTime().ToString("yyyyMMddTHHmmssZ", en);
					List<string> lines = new List<string>();

					// DTSTAMP follows UID: the comparison of two copies skips the line after UID.
					lines.Add("UID:" + vtodo_UID);
					lines.Add("DTSTAMP:" + lastModified);
					if (vTodo_xprops_from_db.ContainsKey("CREATED"))
						lines.Add("CREATED:" + vTodo_xprops_from_db["CREATED"]);
					else
						lines.Add("CREATED:" + task.CreationTime.ToUniversalTime().ToString("yyyyMMddTHHmmssZ", en));
					lines.Add("LAST-MODIFIED:" + lastModified);
					if (vTodo_xprops_from_db.ContainsKey("SEQUENCE"))
					{
						// the server's SEQUENCE plus one, so the server sees a newer revision
						int sequenceValue = 0;
						if (int.TryParse(vTodo_xprops_from_db["SEQUENCE"], out sequenceValue))
							lines.Add("SEQUENCE:" + (sequenceValue + 1).ToString());
					}

					if (task.Subject != null)
						lines.Add("SUMMARY:" + SUPP_vcal_escape(task.Subject));
					if (task.Body != null && task.Body != "")
						lines.Add("DESCRIPTION:" + SUPP_vcal_escape(task.Body));

					// Outlook's "no date" is 4501-01-01.
					bool hasStart = task.StartDate.Year < 4500;
					bool hasDue = task.DueDate.Year < 4500;
					if (hasStart)
						lines.Add("DTSTART;VALUE=DATE:" + task.StartDate.ToString("yyyyMMdd", en));
					else if (task.IsRecurring && hasDue)
						// A rule needs a start. The same date as DUE is not taken back as a start.
						lines.Add("DTSTART;VALUE=DATE:" + task.DueDate.ToString("yyyyMMdd", en));
					if (hasDue)
						lines.Add("DUE;VALUE=DATE:" + task.DueDate.ToString("yyyyMMdd", en));

					// STATUS values are the ones UTL_create_appointment reads back.
					if (task.Status == Outlook.OlTaskStatus.olTaskComplete)
					{
						if (task.DateCompleted.Year < 4500)
							lines.Add("COMPLETED:" + task.DateCompleted.ToUniversalTime().ToString("yyyyMMddTHHmmssZ", en));
						lines.Add("STATUS:COMPLETED");
					}
					else if (task.Status == Outlook.OlTaskStatus.olTaskInProgress)
						lines.Add("STATUS:IN-PROCESS");
					else if (task.Status == Outlook.OlTaskStatus.olTaskWaiting)
						lines.Add("STATUS:NEEDS-ACTION");
					else if (task.Status == Outlook.OlTaskStatus.olTaskDeferred)
						lines.Add("STATUS:CANCELLED");
					else
						lines.Add("STATUS:NOT-STARTED");
					lines.Add("PERCENT-COMPLETE:" + task.PercentComplete.ToString());

					// normal importance and sensitivity are the default and not written
					if (task.Importance == Outlook.OlImportance.olImportanceHigh)
						lines.Add("PRIORITY:1");
					else if (task.Importance == Outlook.OlImportance.olImportanceLow)
						lines.Add("PRIORITY:9");
					if (task.Sensitivity == Outlook.OlSensitivity.olConfidential)
						lines.Add("CLASS:CONFIDENTIAL");
					else if (task.Sensitivity != Outlook.OlSensitivity.olNormal)
						lines.Add("CLASS:PRIVATE");

					if (task.Categories != null && task.Categories != "")
					{
						// Outlook's list separators become plain commas: "A; B" gives "A,B".
						lines.Add("CATEGORIES:" + task.Categories.Replace(";", ",").Replace(", ", ","));
					}

					if (task.IsRecurring)
					{
						Outlook.RecurrencePattern rp = task.GetRecurrencePattern();
						string[] dayNames = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
						string byday = "";
						int mask = (int)rp.DayOfWeekMask;
						for (int k = 0; k < 7; k++)
						{
							if ((mask & (1 << k)) != 0)
								byday = byday + (byday == "" ? "" : ",") + dayNames[k];
						}
						// the n-th weekday of a month; Outlook's 5 is the last one
						string nth = (rp.Instance == 5) ? "-1" : rp.Instance.ToString();
						string nthday = byday.Contains(",") ? byday + ";BYSETPOS=" + nth : nth + byday;
						int interval = rp.Interval;

						string rrule = "";
						if (rp.RecurrenceType == Outlook.OlRecurrenceType.olRecursDaily)
							rrule = "FREQ=DAILY";
						else if (rp.RecurrenceType == Outlook.OlRecurrenceType.olRecursWeekly)
							rrule = "FREQ=WEEKLY" + (byday != "" ? ";BYDAY=" + byday : "");
						else if (rp.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthly)
							rrule = "FREQ=MONTHLY;BYMONTHDAY=" + rp.DayOfMonth.ToString();
						else if (rp.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthNth)
							rrule = "FREQ=MONTHLY;BYDAY=" + nthday;
						else if (rp.RecurrenceType == Outlook.OlRecurrenceType.olRecursYearly)
							rrule = "FREQ=YEARLY;BYMONTH=" + rp.MonthOfYear.ToString() + ";BYMONTHDAY=" + rp.DayOfMonth.ToString();
						else if ((int)rp.RecurrenceType == 6)	// olRecursYearNth
							rrule = "FREQ=YEARLY;BYMONTH=" + rp.MonthOfYear.ToString() + ";BYDAY=" + nthday;

						if (rrule != "")
						{
							// Outlook counts yearly intervals in months (12 = every year).
							if (((int)rp.RecurrenceType == 5 || (int)rp.RecurrenceType == 6) && interval >= 12 && interval % 12 == 0)
								interval = interval / 12;
							if (interval > 1)
								rrule = rrule + ";INTERVAL=" + interval.ToString();
							if (!rp.NoEndDate)
							{
								if (rp.PatternEndDate.Year < 4500)
									rrule = rrule + ";UNTIL=" + rp.PatternEndDate.ToString("yyyyMMdd", en);
								else if (rp.Occurrences > 0)
									rrule = rrule + ";COUNT=" + rp.Occurrences.ToString();
							}
							lines.Add("RRULE:" + rrule);
						}
					}

					// A task reminder is a point in time, so the trigger is absolute.
					if (task.ReminderSet && task.ReminderTime.Year < 4500)
					{
						lines.Add("BEGIN:VALARM");
						lines.Add("ACTION:DISPLAY");
						lines.Add("DESCRIPTION:Reminder");
						lines.Add("TRIGGER;VALUE=DATE-TIME:" + task.ReminderTime.ToUniversalTime().ToString("yyyyMMddTHHmmssZ", en));
						lines.Add("END:VALARM");
					}

					// Attachments go as inline data, as for appointments, but not to Google or
					// AOL. At most 20 MiB in all; a larger attachment ends the list.
					string taskUrl = UTL_getcaldav_task_server_url(id);
					if (!isGoogleAPI(taskUrl) && !isAolAPI(taskUrl) && task.Attachments != null)
					{
						int itotal = 0;
						int ilimit = 20971520;
						try
						{
							foreach (Outlook.Attachment oatt in task.Attachments)
							{
								if (oatt.Size > ilimit)
									break;
								itotal = itotal + oatt.Size;
								if (itotal >= ilimit)
									continue;
								string tempPath = Path.GetTempFileName();
								oatt.SaveAsFile(tempPath);
								byte[] bindata = File.ReadAllBytes(tempPath);
								File.Delete(tempPath);
								string in_attach = "ATTACH;ENCODING=BASE64;VALUE=BINARY;X-APPLE-FILENAME=" + oatt.FileName;
								if (vTodo_xprops_from_db.ContainsKey("X-ATTACHMENT-HASH-" + oatt.FileName))
									in_attach = in_attach + ";X-EVO-HASH=" + vTodo_xprops_from_db["X-ATTACHMENT-HASH-" + oatt.FileName];
								lines.Add(in_attach + ":" + System.Convert.ToBase64String(bindata, System.Base64FormattingOptions.None));
							}
						}
						catch (System.Exception)
						{
						}
					}

					// Server lines the add-in does not map are put back unchanged, except the
					// ones written above.
					if (vTodo_xprops_from_db.ContainsKey("X-REMAIN-ITEMS"))
					{
						List<string> written = new List<string> { "BEGIN", "END", "UID", "DTSTAMP", "CREATED", "LAST-MODIFIED", "SEQUENCE", "SUMMARY", "DESCRIPTION", "DTSTART", "DUE", "COMPLETED", "STATUS", "PERCENT-COMPLETE", "PRIORITY", "CLASS", "CATEGORIES", "RRULE", "ATTACH", "REV", "ACTION", "TRIGGER" };
						string remainStr = SUPP_vcal_unescape(vTodo_xprops_from_db["X-REMAIN-ITEMS"], false);
						foreach (string lln in remainStr.Split('\n'))
						{
							string lline = lln.Trim();
							if (lline == "")
								continue;
							string pname = lline.Split(new char[] { ';', ':' })[0].ToUpper();
							if (written.Contains(pname))
								continue;
							lines.Add(lline);
						}
					}

					sb.Append("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Quavolin//OL//EN\r\nBEGIN:VTODO\r\n");
					foreach (string tline in lines)
					{
						// Lines over 74 characters are folded, under the 75-octet limit.
						if (tline.Length > 74)
							sb.AppendFormat("{0}\r\n", SUPP_line_folding(tline));
						else
							sb.AppendFormat("{0}\r\n", tline);
					}
					sb.Append("END:VTODO\r\nEND:VCALENDAR\r\n");
					string vtodo = sb.ToString();

					// The last copy sent is kept as <UID>.ics.outlook; a change is compared with it
					// so that tasks Outlook only touched (opened, saved) are not uploaded.
					string localname = vtodo_UID.Replace(":", "%3A").Replace("/", "%2F").Replace("\"", "_");
					string arch_file = localVtodoFolder[id] + "\\" + localname + ".ics.outlook";
					if (checkIdentical)
					{
						string active_file = arch_file + ".last";
						UTL_write_string_to_textfile(vtodo, active_file);
						if (SUPP_is_two_ics_the_same(active_file, arch_file))
						{
							File.Delete(active_file);
							// No actual change: the change status set above is taken back.
							if (vTodo_xprops_from_db.ContainsKey("X-ECO-ITEM-STATUS") && vTodo_xprops_from_db["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
							{
								vTodo_xprops_from_db.Remove("X-ECO-ITEM-STATUS");
								if (allowChange)
								{
									SUPP_dump_vobjextension_to_localfile(id, 2, task.EntryID, ref vTodo_xprops_from_db);
								}
							}
							return "";
						}
						if (File.Exists(arch_file))
							File.Delete(arch_file);
						File.Move(active_file, arch_file);
					}
					else
					{
						try
						{
							UTL_write_string_to_textfile(vtodo, arch_file);
						}
						catch (System.Exception)
						{
						}
					}

					if ((!loadExisting) || (newRev))
					{
						SUPP_addto_dictionary(ref vTodo_xprops_from_db, "REV", lastModified);
					}

					if (allowChange)
					{
						SUPP_dump_vobjextension_to_localfile(id, 2, task.EntryID, ref vTodo_xprops_from_db);
					}

					return vtodo;
				}
			}
			catch (System.Exception ex)
			{
				string fmtlog = "{0,-20} Profile {1} TaskItemToICS failed Task.Subject=\"{2,-20}\" {3}";
				string logtxt = string.Format(fmtlog
											, DateTime.UtcNow.ToString()
											, (id + 1).ToString()
											, (task != null) ? task.Subject : ""
											, sb.ToString());
				UTL_save_log(logtxt, 0);

				// Line numbers come only when debug symbols are present; without them this is 0.
				StackFrame frame = (new StackTrace(ex, true)).GetFrame(0);
				logtxt = string.Format(" line:{0}, msg:{1}", (frame != null) ? frame.GetFileLineNumber() : 0, ex.Message);
				UTL_save_log(logtxt, 0);
			}

			return "";
		}
	}
}
